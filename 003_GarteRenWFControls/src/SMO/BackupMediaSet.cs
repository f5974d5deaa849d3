/*
 * Reads one row of the msdb media-set history into its properties, and that set's families and
 * mirrors into a list of BackupMedia. GetBackupMediaSet builds the object, runs the media-set
 * query for one id through the inherited ExecuteReader and stores that id. LoadBackupMedia then
 * queries the families by MediaSetId, so it belongs after GetBackupMediaSet. Every BackupMedia in
 * the list shares this set's Server, and the set disposes them when it is cleaned up.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GarteRen.WF.Controls.SMO.Base;
using GarteRen.WF.Controls.SMO.Utils;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// A backup media set of the msdb history (msdb.dbo.backupmediaset) and its media.
    /// </summary>
    [Serializable]
    internal sealed class BackupMediaSet : CommandBase
    {
        /// <summary>
        /// The set owns these items: they are disposed in Cleaner and before each reload. Starting
        /// with an empty list lets BackupMediaList and LoadBackupMedia work before any load.
        /// </summary>
        private List<BackupMedia> _backupMediaList = new List<BackupMedia>();

        internal BackupMediaSet(Server server)
            : base(server.Connection)
        {
            Server = server;
        }

        /// <summary>
        /// Each medium is disposed before the list is cleared and nulled, so a second cleanup skips
        /// the block; the base cleanup runs next, and Server is released last.
        /// </summary>
        protected override void Cleaner()
        {
            if (_backupMediaList != null)
            {
                foreach (BackupMedia item in _backupMediaList)
                {
                    item.Dispose();
                }

                _backupMediaList.Clear();
                // After cleanup, BackupMediaList returns null.
                _backupMediaList = null;
            }

            base.Cleaner();
            Server = null;
        }

        /// <summary>
        /// Columns are matched by lower-cased name, so their case does not matter, but any column
        /// not listed here throws MissingFieldException; the query text must return only these
        /// columns.
        /// </summary>
        internal override void Fill(DbDataReader dr)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                switch (dr.GetName(i).ToLowerInvariant())
                {
                    case "media_set_id":
                        MediaSetId = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                        break;
                    case "media_uuid":
                        MediaGuid = dr.IsDBNull(i) ? (Guid?)null : dr.GetGuid(i);
                        break;
                    case "media_family_count":
                        // The counts arrive as bytes and are widened to int, e.g. a
                        // media_family_count of 2 gives FamilyCount 2; NULL gives 0.
                        FamilyCount = dr.IsDBNull(i) ? 0 : dr.GetByte(i);
                        break;
                    case "mirror_count":
                        MirrorCount = dr.IsDBNull(i) ? 0 : dr.GetByte(i);
                        break;
                    case "name":
                        Name = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "description":
                        Description = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "software_name":
                        SoftwareName = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "is_password_protected":
                        IsPasswordProtected = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        break;
                    default:
                        throw new MissingFieldException(GetType().FullName, dr.GetName(i));
                }
            }
        }

        /// <summary>
        /// With addNot true and MediaSetId 5, this gives "IF NOT EXISTS (SELECT * FROM
        /// msdb.dbo.backupmediaset WHERE media_set_id = 5)".
        /// </summary>
        protected override string IncludeExists(bool addNot)
        {
            return string.Format(InvariantCulture, "IF {0} EXISTS (SELECT * FROM msdb.dbo.backupmediaset WHERE media_set_id = {1})", addNot ? "NOT" : "", MediaSetId);
        }

        /// <summary>
        /// Reads the media set with the id from the msdb history.
        /// </summary>
        internal static BackupMediaSet GetBackupMediaSet(Server server, int mediaSetId)
        {
            BackupMediaSet mediaSet = new BackupMediaSet(server);

            try
            {
                // ScriptType and ScriptLevel pick the query text, and Id carries the requested
                // set's number.
                CommandOptions options = new CommandOptions { ScriptType = ScriptTypes.BackupMediaSet, ScriptLevel = ScriptLevels.Standard, AllObjects = false, Id = mediaSetId };

                using (DbCommand cmd = HelperCommand.CreateCommand(mediaSet.Connection, options))
                {
                    mediaSet.ExecuteReader(cmd);
                }

                // Taken from the argument after the read, so MediaSetId holds the requested id
                // whatever the reader returned.
                mediaSet.MediaSetId = mediaSetId;
                return mediaSet;
            }
            catch
            {
                // A failed read disposes the half-built set before rethrowing, so the caller never
                // holds it.
                mediaSet.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Reads the media (families and mirrors) of the set.
        /// </summary>
        internal void LoadBackupMedia()
        {
            // Earlier media are disposed and removed first, so calling this again replaces the
            // list instead of appending to it.
            foreach (BackupMedia item in _backupMediaList)
            {
                item.Dispose();
            }

            _backupMediaList.Clear();

            // A null MediaSetId is sent as 0.
            CommandOptions options = new CommandOptions { ScriptType = ScriptTypes.BackupMediaFamily, ScriptLevel = ScriptLevels.Standard, AllObjects = false, Id = MediaSetId.GetValueOrDefault() };

            using (DbCommand cmd = HelperCommand.CreateCommand(Connection, options))
            {
                // The list and Server are passed along; Server is what each BackupMedia's
                // constructor takes.
                ExecuteReader(cmd, _backupMediaList, Server);
            }
        }

        public Server Server { get; private set; }
        /// <summary>
        /// This returns the live list, not a copy: callers see each reload, and Cleaner disposes
        /// its items.
        /// </summary>
        public List<BackupMedia> BackupMediaList { get { return _backupMediaList; } }
        public int? MediaSetId { get; private set; }
        public Guid? MediaGuid { get; private set; }
        public int FamilyCount { get; private set; }
        public int MirrorCount { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string SoftwareName { get; private set; }
        public bool? IsPasswordProtected { get; private set; }
    }
}
