using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarteRen.WF.IO;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Orders the items of WindowsExplorer by one of its columns (0 name, 1 date modified, 2 type,
    /// 3 size, 4 attributes), folders, drives and computers before files in either direction,
    /// equal values by name. GetKeyExtension gives the key under which items share a type name,
    /// an icon and a group.
    /// </summary>
    internal class FileDirInfoSorter : IComparer<FileDirInfo>
    {
        private readonly IDictionary<string, string> _typeNames;

        internal FileDirInfoSorter(int columnIndex, SortOrder sortOrder, IDictionary<string, string> typeNames)
        {
            ColumnIndex = columnIndex;
            SortOrder = sortOrder;
            _typeNames = typeNames;
        }

        internal int ColumnIndex { get; private set; }

        internal SortOrder SortOrder { get; private set; }

        /// <summary>
        /// The extension of a file in lower case (".txt", "" without one); for the other items a
        /// key in angle brackets, which no file extension can hold: "&lt;folder&gt;",
        /// "&lt;drive:Fixed&gt;", "&lt;computer&gt;", "&lt;share&gt;".
        /// </summary>
        internal static string GetKeyExtension(FileDirInfo fdi)
        {
            if (fdi.IsFile)
            {
                return fdi.Extension.ToLower();
            }
            if (fdi.IsNetworkComputer)
            {
                return "<computer>";
            }
            if (fdi.IsShare)
            {
                return "<share>";
            }
            if (fdi.IsDrive)
            {
                return "<drive:" + fdi.Drive.DriveType + ">";
            }
            return "<folder>";
        }

        public int Compare(FileDirInfo x, FileDirInfo y)
        {
            if (SortOrder == SortOrder.None)
            {
                return 0;
            }
            if (x.IsFile != y.IsFile)
            {
                return x.IsFile ? 1 : -1;
            }

            int result = 0;
            switch (ColumnIndex)
            {
                case 1:
                    result = x.LastWriteTimeUtc.CompareTo(y.LastWriteTimeUtc);
                    break;
                case 2:
                    result = string.Compare(GetTypeName(x), GetTypeName(y), StringComparison.CurrentCultureIgnoreCase);
                    break;
                case 3:
                    result = x.Length.CompareTo(y.Length);
                    break;
                case 4:
                    result = string.CompareOrdinal(x.AttributesCodes, y.AttributesCodes);
                    break;
            }
            if (result == 0)
            {
                result = string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
            }
            return SortOrder == SortOrder.Descending ? -result : result;
        }

        private string GetTypeName(FileDirInfo fdi)
        {
            string typeName;
            if (_typeNames != null && _typeNames.TryGetValue(GetKeyExtension(fdi), out typeName))
            {
                return typeName;
            }
            return GetKeyExtension(fdi);
        }
    }
}
