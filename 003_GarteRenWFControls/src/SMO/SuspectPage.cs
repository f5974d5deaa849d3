/*
 * Identifies a page by file ID and page ID, and Validate checks it before the page is used as a
 * restore target. Equality and hashing use both IDs. Ordering sorts by file ID first, then by page
 * ID.
 */
using System;
using System.Globalization;
using GarteRen.WF.Controls.SMO.Exceptions;
using GarteRen.WF.Controls.SMO.Utils;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// Describes a page suspect by SQL Server
    /// </summary>
    [Serializable]
    internal class SuspectPage : IComparable<SuspectPage>
    {
        public SuspectPage(int fileID, long pageID)
        {
            FileID = fileID;
            PageID = pageID;
        }

        /// <summary>
        /// Rejects a file ID of zero or less and a negative page ID. It also rejects page 0 of any
        /// file and page 9 of file 1, which the exception templates name as the file boot page and
        /// the database boot page.
        /// </summary>
        internal void Validate()
        {
            if (FileID <= 0 || PageID < 0)
            {
                throw new SmoException(ExceptionTemplatesImpl.InvalidSuspectpage);
            }

            if (PageID == 0)
            {
                throw new SmoException(ExceptionTemplatesImpl.CannotRestoreFileBootPage(FileID, PageID));
            }

            if (FileID == 1 && PageID == 9)
            {
                throw new SmoException(ExceptionTemplatesImpl.CannotRestoreDatabaseBootPage(FileID, PageID));
            }
        }

        /// <summary>
        /// Sorts by FileID, then by PageID: 1:500 comes before 2:3 and returns -1. A null other
        /// fails Equals and then throws at other.FileID.
        /// </summary>
        public int CompareTo(SuspectPage other)
        {
            if (Equals(other)) return 0;

            if (FileID > other.FileID) return 1;
            if (FileID < other.FileID) return -1;
            if (PageID > other.PageID) return 1;
            if (PageID < other.PageID) return -1;

            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is SuspectPage)) return false;

            var other = obj as SuspectPage;

            if (FileID != other.FileID) return false;

            return PageID == other.PageID;
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes; equal IDs cancel out, so 1:1 and 2:2 both hash to 0.
            return PageID.GetHashCode() ^ FileID.GetHashCode();
        }

        public override string ToString()
        {
            // Formats as "FileID:PageID", for example "1:9".
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", FileID, PageID);
        }

        public int FileID { get; private set; }

        public long PageID { get; private set; }
    }
}
