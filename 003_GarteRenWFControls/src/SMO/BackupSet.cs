/*
 * Represents one database backup set and fills its nullable properties from one of two sources: a
 * backup-history query run by Load, keyed on the set's GUID, or a row of a backup device header
 * table passed to the second constructor. Fill is the single mapping point for both sources. It
 * accepts the underscored history column names and the run-together header column names and writes
 * both onto the same properties. LoadBackupMediaSet then resolves the media set by MediaSetId and
 * loads its media. Verify needs those media in place, because it builds a RESTORE VERIFYONLY
 * statement from them and runs it. Cleaner disposes the media set this object holds and drops its
 * references.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using GarteRen.WF.Controls.SMO.Base;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// Every detail is nullable, so a column that is absent or null leaves the property at null
    /// rather than at a default value.
    /// </summary>
    [Serializable]
    internal sealed class BackupSet : CommandBase
    {
        /// <summary>
        /// Only the server and the GUID are stored here; no details exist until Load runs, which
        /// GetBackupSet does straight after construction.
        /// </summary>
        public BackupSet(Server server, Guid backupSetGuid) : base(server.Connection) { Server = server; BackupSetGuid = backupSetGuid; }
        /// <summary>
        /// Builds a set from a device header row. The row's table may list several backup sets, so
        /// the whole table is searched for the row whose GUID matches this one.
        /// </summary>
        public BackupSet(Server server, BackupMediaSet backupMediaSet, DataRow fromDevice) : base(server.Connection)
        {
            Server = server;
            BackupMediaSet = backupMediaSet;
            // Unboxing to Guid throws InvalidCastException if the column holds DBNull, so the row
            // must carry a non-null backupsetguid.
            BackupSetGuid = (Guid)fromDevice["backupsetguid"];
            // The first table row with a matching GUID is filled and the loop stops, so later
            // duplicates are ignored. If no row matches, only the GUID and the media set are set.
            using (var dr = fromDevice.Table.CreateDataReader()) { while (dr.Read()) { if ((Guid)dr["backupsetguid"] == BackupSetGuid) { Fill(dr); break; } } }
            // Marks the set as header-built so LoadBackupMediaSet skips the history query, which
            // would look up this GUID on the server.
            populateFromDevice = true;
        }

        /// <summary>
        /// The base cleanup runs first, then the media set this object holds is disposed. Server
        /// and BackupMediaSet are nulled, so any later call that needs them fails.
        /// </summary>
        protected override void Cleaner()
        {
            base.Cleaner();
            if (_backupMediaSet != null) { _backupMediaSet.Dispose(); }
            BackupMediaSet = null;
            Server = null;
        }
        public Server Server { get; private set; }

        /// <summary>
        /// Walks every column of the current reader row and matches its lowercased name against
        /// both naming styles. A history name and its header twin write the same property, so when
        /// both appear the later column wins. Most cases store null for DBNull, but the position,
        /// version and size cases skip assignment and keep the earlier value.
        /// </summary>
        internal override void Fill(DbDataReader dr)
        {
            for (int j = 0; j < dr.FieldCount; j++)
            {
                // Lowercasing lets the reader's column names match the lowercase case labels
                // whatever casing the source returns.
                string name = dr.GetName(j).ToLowerInvariant();
                switch (name)
                {
                    case "name": Name = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "backupname": Name = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    // Only the history naming carries backup_set_id, so header-built sets keep
                    // BackupSetId null.
                    case "backup_set_id": BackupSetId = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "backup_set_uuid": BackupSetGuid = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "backupsetguid": BackupSetGuid = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    // Position arrives as Int16 from one source and Int32 from the other, and both
                    // widen to int. For example, a smallint 3 becomes Position 3.
                    case "position": if (!dr.IsDBNull(j)) { if (dr.GetFieldType(j) == typeof(Int16)) { Position = (int?)dr.GetInt16(j); } else { Position = dr.GetInt32(j); } } break;
                    case "expiration_date": ExpirationDate = dr.IsDBNull(j) ? null : (DateTime?)dr.GetDateTime(j); break;
                    case "expirationdate": ExpirationDate = dr.IsDBNull(j) ? null : (DateTime?)dr.GetDateTime(j); break;
                    case "software_vendor_id": SoftwareVendorId = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "softwarevendorid": SoftwareVendorId = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "description": Description = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "backupdescription": Description = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "user_name": UserName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "username": UserName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    // The major version is accepted as Int32 or as a byte. Convert.ToByte throws
                    // OverflowException above 255, and a value of 15 stores byte 15.
                    case "software_major_version":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int32)) { _softwareMajorVersion = Convert.ToByte(dr.GetInt32(j)); } else { _softwareMajorVersion = dr.GetByte(j); }
                        }
                        break;
                    case "softwareversionmajor":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int32)) { _softwareMajorVersion = Convert.ToByte(dr.GetInt32(j)); } else { _softwareMajorVersion = dr.GetByte(j); }
                        }
                        break;
                    case "software_minor_version":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int32)) { _softwareMinorVersion = Convert.ToByte(dr.GetInt32(j)); } else { _softwareMinorVersion = dr.GetByte(j); }
                        }
                        break;
                    case "softwareversionminor":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int32)) { _softwareMinorVersion = Convert.ToByte(dr.GetInt32(j)); } else { _softwareMinorVersion = dr.GetByte(j); }
                        }
                        break;
                    // The build number is narrowed to short. Convert.ToInt16 throws
                    // OverflowException above 32767, so a build of 2000 fits but 40000 would not.
                    case "software_build_version":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int32)) { _softwareBuildVersion = Convert.ToInt16(dr.GetInt32(j)); } else { _softwareBuildVersion = dr.GetInt16(j); }
                        }
                        break;
                    case "softwareversionbuild":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int32)) { _softwareBuildVersion = Convert.ToInt16(dr.GetInt32(j)); } else { _softwareBuildVersion = dr.GetInt16(j); }
                        }
                        break;
                    case "first_lsn": FirstLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "firstlsn": FirstLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "last_lsn": LastLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "lastlsn": LastLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "checkpoint_lsn": CheckpointLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "checkpointlsn": CheckpointLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "database_backup_lsn": DatabaseBackupLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "databasebackuplsn": DatabaseBackupLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "backup_start_date": BackupStartDate = dr.IsDBNull(j) ? null : (DateTime?)dr.GetDateTime(j); break;
                    case "backupstartdate": BackupStartDate = dr.IsDBNull(j) ? null : (DateTime?)dr.GetDateTime(j); break;
                    case "backup_finish_date": BackupFinishDate = dr.IsDBNull(j) ? null : (DateTime?)dr.GetDateTime(j); break;
                    case "backupfinishdate": BackupFinishDate = dr.IsDBNull(j) ? null : (DateTime?)dr.GetDateTime(j); break;
                    // The history type is a single letter, uppercased before matching, so "d" and
                    // "D" both give Database. Any other letter leaves BackupSetType as it was.
                    case "type":
                        switch (dr.GetString(j).ToUpper())
                        {
                            case "D": BackupSetType = SMO.BackupSetType.Database; break;
                            case "I": BackupSetType = SMO.BackupSetType.Differential; break;
                            case "L": BackupSetType = SMO.BackupSetType.Log; break;
                            case "F": BackupSetType = SMO.BackupSetType.FileOrFileGroup; break;
                            case "G": BackupSetType = SMO.BackupSetType.FileOrFileGroupDifferential; break;
                        }
                        break;
                    // Header rows give the type as a numeric code, which is mapped by
                    // ConvertBackupTypeFromDevice rather than by letter.
                    case "backuptype": if (!dr.IsDBNull(j)) { BackupSetType = ConvertBackupTypeFromDevice(dr.GetByte(j)); } break;
                    // The size may come back as bigint or as numeric. Both are stored as decimal,
                    // so a bigint 1048576 becomes 1048576m.
                    case "backup_size":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int64)) { BackupSize = dr.GetInt64(j); } else { BackupSize = dr.GetDecimal(j); }
                        }
                        break;
                    case "backupsize":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int64)) { BackupSize = dr.GetInt64(j); } else { BackupSize = dr.GetDecimal(j); }
                        }
                        break;
                    case "database_name": DatabaseName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "databasename": DatabaseName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "server_name": ServerName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "servername": ServerName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "machine_name": MachineName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "machinename": MachineName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "is_damaged": IsDamaged = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "isdamaged": IsDamaged = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "is_copy_only": IsCopyOnly = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "iscopyonly": IsCopyOnly = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "is_snapshot": IsSnapShot = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "issnapshot": IsSnapShot = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "is_readonly": IsReadOnly = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "isreadonly": IsReadOnly = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "has_incomplete_metadata": HasIncompleteMetaData = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "hasincompletemetadata": HasIncompleteMetaData = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "has_bulk_logged_data": HasBulkLoggedData = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "hasbulkloggeddata": HasBulkLoggedData = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "begins_log_chain": BeginsLogChain = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "beginslogchain": BeginsLogChain = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "is_force_offline": IsForceOffline = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "isforceoffline": IsForceOffline = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "database_guid": DatabaseGuid = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "bindingid": DatabaseGuid = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "differential_base_guid": DifferentialBaseGuid = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "differentialbaseguid": DifferentialBaseGuid = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "first_recovery_fork_guid": FirstRecoveryForkID = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "firstrecoveryforkid": FirstRecoveryForkID = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "last_recovery_fork_guid": RecoveryForkID = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "recoveryforkid": RecoveryForkID = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "family_guid": FamilyGuid = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "familyguid": FamilyGuid = dr.IsDBNull(j) ? null : (Guid?)dr.GetGuid(j); break;
                    case "fork_point_lsn": ForkPointLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "forkpointlsn": ForkPointLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "differential_base_lsn": DifferentialBaseLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "differentialbaselsn": DifferentialBaseLsn = dr.IsDBNull(j) ? null : (decimal?)dr.GetDecimal(j); break;
                    case "compressed_backup_size":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int64)) { CompressedBackupSize = dr.GetInt64(j); } else { CompressedBackupSize = dr.GetDecimal(j); }
                        }
                        break;
                    case "compressedbackupsize":
                        if (!dr.IsDBNull(j))
                        {
                            if (dr.GetFieldType(j) == typeof(Int64)) { CompressedBackupSize = dr.GetInt64(j); } else { CompressedBackupSize = dr.GetDecimal(j); }
                        }
                        break;
                    // The compressed flag is read as a byte and Convert.ToBoolean maps any
                    // non-zero value to true. For example, 1 gives true and 0 gives false.
                    case "compressed": IsCompressed = dr.IsDBNull(j) ? null : (bool?)Convert.ToBoolean(dr.GetByte(j)); break;
                    case "backuptypedescription": BackupTypeDescription = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    // Only the history naming sets MediaSetId. Header-built sets therefore reach
                    // LoadBackupMediaSet without it unless a caller assigns it.
                    case "media_set_id": MediaSetId = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "first_family_number": FirstFamilyNumber = dr.IsDBNull(j) ? null : (byte?)dr.GetByte(j); break;
                    case "first_media_number": FirstMediaNumber = dr.IsDBNull(j) ? null : (short?)dr.GetInt16(j); break;
                    case "last_family_number": LastFamilyNumber = dr.IsDBNull(j) ? null : (byte?)dr.GetByte(j); break;
                    case "last_media_number": LastMediaNumber = dr.IsDBNull(j) ? null : (short?)dr.GetInt16(j); break;
                    case "catalog_family_number": CatalogFamilyNumber = dr.IsDBNull(j) ? null : (byte?)dr.GetByte(j); break;
                    case "catalog_media_number": CatalogMediaNumber = dr.IsDBNull(j) ? null : (short?)dr.GetInt16(j); break;
                    case "time_zone": TimeZone = dr.IsDBNull(j) ? null : (short?)dr.GetInt16(j); break;
                    case "mtf_minor_version": MtfMinorVersion = dr.IsDBNull(j) ? null : (byte?)dr.GetByte(j); break;
                    case "database_creation_date": DatabaseCreationDate = dr.IsDBNull(j) ? null : (DateTime?)dr.GetDateTime(j); break;
                    case "databasecreationdate": DatabaseCreationDate = dr.IsDBNull(j) ? null : (DateTime?)dr.GetDateTime(j); break;
                    case "sort_order": SortOrder = dr.IsDBNull(j) ? null : (short?)dr.GetInt16(j); break;
                    case "sortorder": SortOrder = dr.IsDBNull(j) ? null : (short?)dr.GetInt16(j); break;
                    case "code_page": CodePage = dr.IsDBNull(j) ? null : (short?)dr.GetInt16(j); break;
                    case "codepage": CodePage = dr.IsDBNull(j) ? null : (short?)dr.GetInt16(j); break;
                    case "compatibility_level": CompatibilityLevel = dr.IsDBNull(j) ? null : (byte?)dr.GetByte(j); break;
                    case "compatibilitylevel": CompatibilityLevel = dr.IsDBNull(j) ? null : (byte?)dr.GetByte(j); break;
                    case "database_version": DatabaseVersion = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "databaseversion": DatabaseVersion = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "flags": BackupSetFlags = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "unicode_locale": UnicodeLocale = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "unicodelocaleid": UnicodeLocale = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "unicode_compare_style": UnicodeCompareStyle = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "unicodecomparisonstyle": UnicodeCompareStyle = dr.IsDBNull(j) ? null : (int?)dr.GetInt32(j); break;
                    case "collation_name": CollationName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "collation": CollationName = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "is_password_protected": IsPasswordProtected = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "recovery_model": RecoveryModel = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "recoverymodel": RecoveryModel = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    case "is_single_user": IsSingleUser = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "issingleuser": IsSingleUser = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "has_backup_checksums": HasBackupCheckSums = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "hasbackupchecksums": HasBackupCheckSums = dr.IsDBNull(j) ? null : (bool?)dr.GetBoolean(j); break;
                    case "key_algorithm": KeyAlgorithm = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    // The thumbprint bytes are copied element by element into a byte?[] array, and
                    // a null column yields a null array rather than an empty one.
                    case "encryptor_thumbprint": EncryptorThumbprint = dr.IsDBNull(j) ? null : Array.ConvertAll((byte[])(dr.GetValue(j)), value => { return (byte?)value; }); break;
                    case "encryptor_type": EncryptorType = dr.IsDBNull(j) ? null : dr.GetString(j); break;
                    // Unlike the other cases, a null device type resets the property to Unknown
                    // instead of leaving it unchanged.
                    case "devicetype": if (dr.IsDBNull(j)) { DeviceType = SMO.DeviceType.Unknown; } else { DeviceType = BackupMedia.ConvertDeviceType(dr.GetByte(j)); } break;
#pragma warning disable 162
                    // An unmapped column throws MissingFieldException naming the column only when
                    // DebugEx.IsDebug is true. Otherwise it is ignored, so new server columns do
                    // not break loading.
                    default: if (GarteRen.WF.Controls.Diagnostics.DebugEx.IsDebug) { throw new MissingFieldException(GetType().FullName, dr.GetName(j)); } break;
                }
            }
        }

        protected override string IncludeExists(bool addNot)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "IF {0} EXISTS (SELECT * FROM msdb.dbo.backupset WHERE backup_set_uuid = '{1}')", addNot ? "NOT" : "", BackupSetGuid);
        }

        /// <summary>
        /// Builds the verify statement from BackupMediaSet, which must already be loaded by
        /// LoadBackupMediaSet. For each family number from 1 to FamilyCount, it names the medium
        /// with the lowest mirror sequence number. Example: FamilyCount 2, family 1 with mirrors 1
        /// and 2, family 2 with mirror 1, and Position 3. The result lists family 1 mirror 1 and
        /// family 2 mirror 1, then " WITH  FILE = 3, NOUNLOAD, NOREWIND".
        /// </summary>
        private string ScriptRestoreVerifyOnly()
        {
            System.Text.StringBuilder sbuilder = new System.Text.StringBuilder();
            BackupMedia tempMedia = null;
            sbuilder.Append("RESTORE VERIFYONLY FROM");
            for (int i = 1; i <= BackupMediaSet.FamilyCount; i++)
            {
                // Mirrors of a family hold the same data, so ordering by mirror sequence and
                // taking the first gives one medium per family.
                var backupMedias = (from BackupMedia bkMedia in BackupMediaSet.BackupMediaList where bkMedia.FamilySequenceNumber == i select bkMedia).OrderBy(bm => bm.MirrorSequenceNumber);
                if (backupMedias.Count() > 0)
                {
                    BackupMedia bkmedia = backupMedias.ElementAt(0);
                    // The credential comes from the first chosen medium, in family order, whose
                    // CredentialName is non-empty. Only that one credential is written.
                    if (tempMedia == null && !string.IsNullOrEmpty(bkmedia.CredentialName))
                    {
                        tempMedia = bkmedia;
                    }

                    // Commas go before every family after the first.
                    if (i > 1) { sbuilder.Append(","); }
                    sbuilder.Append(bkmedia.GetBackupMediaNameForScript(bkmedia.MediaName, bkmedia.MediaType));
                }
            }

            sbuilder.Append(" WITH ");
            if (tempMedia != null)
            {
                // AddCredential reports whether it wrote anything, and the separator is appended
                // only then, so no stray comma precedes FILE.
                if (tempMedia.AddCredential(sbuilder)) { sbuilder.Append(", "); }
            }
            // The invariant culture keeps the number format independent of the user's locale.
            // Position picks which backup set within the media is verified.
            sbuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, " FILE = {0}, NOUNLOAD, NOREWIND", Position);
            return sbuilder.ToString();
        }

        /// <summary>
        /// Maps the numeric backup type code from a device header to the enum. Codes 1, 2, 4, 5 and
        /// 6 are mapped, and any other code, such as 3, falls back to Database. For example, 5
        /// gives Differential.
        /// </summary>
        internal static BackupSetType ConvertBackupTypeFromDevice(byte backupType)
        {
            BackupSetType bst = SMO.BackupSetType.Database;
            switch (backupType)
            {
                case 1: bst = SMO.BackupSetType.Database; break;
                case 2: bst = SMO.BackupSetType.Log; break;
                case 4: bst = SMO.BackupSetType.FileOrFileGroup; break;
                case 5: bst = SMO.BackupSetType.Differential; break;
                case 6: bst = SMO.BackupSetType.FileOrFileGroupDifferential; break;
            }
            return bst;
        }
        /// <summary>
        /// Factory for history-backed sets: constructs the set by GUID and immediately runs the
        /// history query.
        /// </summary>
        internal static BackupSet GetBackupSet(Server parent, Guid backupSetGuid)
        {
            BackupSet backupSet = new BackupSet(parent, backupSetGuid);
            backupSet.Load();
            return backupSet;
        }

        internal decimal StopAtLsn { get; set; }

        /// <summary>
        /// Describes a BackupSet script keyed only by GUID; the name fields stay empty and
        /// AllObjects is false. The command comes from HelperCommand and goes through the base
        /// ExecuteReader. BackupSetGuid.Value throws InvalidOperationException when the GUID is
        /// null, so a GUID must be set first.
        /// </summary>
        public void Load()
        {
            SMO.Utils.CommandOptions options = new SMO.Utils.CommandOptions
            {
                ScriptType = ScriptTypes.BackupSet,
                ScriptLevel = ScriptLevels.Standard,
                AllObjects = false,
                Name = "",
                Name2 = "",
                WithoutSystemObjects = false,
                GuId = this.BackupSetGuid.Value
            };

            using (DbCommand cmd = SMO.Utils.HelperCommand.CreateCommand(this.Connection, options)) { ExecuteReader(cmd); }
        }
        public void LoadBackupMediaSet()
        {
            // The history query runs only when MediaSetId is missing and the set was not built
            // from a header. A header-built set needs MediaSetId assigned first, through its
            // public setter, because MediaSetId.Value throws InvalidOperationException when it is
            // null.
            if (!MediaSetId.HasValue && !populateFromDevice) { Load(); }
            this.BackupMediaSet = SMO.BackupMediaSet.GetBackupMediaSet(Server, MediaSetId.Value);
            // Loading the media list here is what gives ScriptRestoreVerifyOnly the families and
            // mirrors it walks.
            this.BackupMediaSet.LoadBackupMedia();
        }
        /// <summary>
        /// Needs LoadBackupMediaSet to have run, since the script reads BackupMediaSet. The
        /// statement runs with no transaction.
        /// </summary>
        public void Verify()
        {
            string queryText = ScriptRestoreVerifyOnly();
            ExecuteNonQuery(queryText, (DbTransaction)null);
        }

        /// <summary>
        /// The media set assigned here is owned by this object and disposed in Cleaner.
        /// </summary>
        public BackupMediaSet BackupMediaSet { get { return _backupMediaSet; } private set { _backupMediaSet = value; } }
        public DateTime? BackupFinishDate { get { return _backupFinishDate; } private set { _backupFinishDate = value; } }
        public Guid? BackupSetGuid { get { return _backupSetGuid; } private set { _backupSetGuid = value; } }
        public int? BackupSetId { get { return _backupSetId; } private set { _backupSetId = value; } }
        public SMO.BackupSetType? BackupSetType { get { return _backupSetType; } private set { _backupSetType = value; } }
        public decimal? BackupSize { get { return _backupSize; } private set { _backupSize = value; } }
        public DateTime? BackupStartDate { get { return _backupStartDate; } private set { _backupStartDate = value; } }
        public bool? BeginsLogChain { get { return _beginsLogChain; } private set { _beginsLogChain = value; } }
        public decimal? CheckpointLsn { get { return _checkpointLsn; } private set { _checkpointLsn = value; } }
        public decimal? CompressedBackupSize { get { return _compressedBackupSize; } private set { _compressedBackupSize = value; } }
        public decimal? DatabaseBackupLsn { get { return _databaseBackupLsn; } private set { _databaseBackupLsn = value; } }
        public Guid? DatabaseGuid { get { return _databaseGuid; } private set { _databaseGuid = value; } }
        public string DatabaseName { get { return _databaseName; } private set { _databaseName = value; } }
        public string Description { get { return _description; } private set { _description = value; } }
        public Guid? DifferentialBaseGuid { get { return _differentialBaseGuid; } private set { _differentialBaseGuid = value; } }
        public decimal? DifferentialBaseLsn { get { return _differentialBaseLsn; } private set { _differentialBaseLsn = value; } }
        public DateTime? ExpirationDate { get { return _expirationDate; } private set { _expirationDate = value; } }
        public Guid? FamilyGuid { get { return _familyGuid; } private set { _familyGuid = value; } }
        public decimal? FirstLsn { get { return _firstLsn; } private set { _firstLsn = value; } }
        public Guid? FirstRecoveryForkID { get { return _firstRecoveryForkID; } private set { _firstRecoveryForkID = value; } }
        public decimal? ForkPointLsn { get { return _forkPointLsn; } private set { _forkPointLsn = value; } }
        public bool? HasBulkLoggedData { get { return _hasBulkLoggedData; } private set { _hasBulkLoggedData = value; } }
        public bool? HasIncompleteMetaData { get { return _hasIncompleteMetaData; } private set { _hasIncompleteMetaData = value; } }
        public bool? IsCopyOnly { get { return _isCopyOnly; } private set { _isCopyOnly = value; } }
        public bool? IsDamaged { get { return _isDamaged; } private set { _isDamaged = value; } }
        public bool? IsForceOffline { get { return _isForceOffline; } private set { _isForceOffline = value; } }
        public bool? IsReadOnly { get { return _isReadOnly; } private set { _isReadOnly = value; } }
        public bool? IsSnapShot { get { return _isSnapShot; } private set { _isSnapShot = value; } }
        public decimal? LastLsn { get { return _lastLsn; } private set { _lastLsn = value; } }
        public string MachineName { get { return _machineName; } private set { _machineName = value; } }
        public string Name { get { return _name; } private set { _name = value; } }
        public int? Position { get { return _position; } private set { _position = value; } }
        public Guid? RecoveryForkID { get { return _recoveryForkID; } private set { _recoveryForkID = value; } }
        public string ServerName { get { return _serverName; } private set { _serverName = value; } }
        /// <summary>
        /// Built once, on first read, from the stored major, minor and build parts, with a missing
        /// part becoming 0. For example, 15, 0 and 2000 give 15.0.2000, while a missing build gives
        /// 15.0.0. The result is cached, so a Fill after the first read does not change it.
        /// </summary>
        public Version BackupServerVersion
        {
            get
            {
                if (_backupServerVersion == null)
                {
                    _backupServerVersion = new Version(_softwareMajorVersion.GetValueOrDefault(0), _softwareMinorVersion.GetValueOrDefault(0), _softwareBuildVersion.GetValueOrDefault(0));
                }
                return _backupServerVersion;
            }
        }
        public int? SoftwareVendorId { get { return _softwareVendorId; } private set { _softwareVendorId = value; } }
        public string UserName { get { return _userName; } private set { _userName = value; } }

        /// <summary>
        /// The only detail property with a public setter, which lets callers supply the media set
        /// id that header rows do not carry.
        /// </summary>
        public int? MediaSetId { get { return _mediaSetId; } set { _mediaSetId = value; } }
        public byte? FirstFamilyNumber { get { return _firstFamilyNumber; } private set { _firstFamilyNumber = value; } }
        public short? FirstMediaNumber { get { return _firstMediaNumber; } private set { _firstMediaNumber = value; } }
        public byte? LastFamilyNumber { get { return _lastFamilyNumber; } private set { _lastFamilyNumber = value; } }
        public short? LastMediaNumber { get { return _lastMediaNumber; } private set { _lastMediaNumber = value; } }
        public byte? CatalogFamilyNumber { get { return _catalogFamilyNumber; } private set { _catalogFamilyNumber = value; } }
        public short? CatalogMediaNumber { get { return _catalogMediaNumber; } private set { _catalogMediaNumber = value; } }
        public short? TimeZone { get { return _timeZone; } private set { _timeZone = value; } }
        public byte? MtfMinorVersion { get { return _mtfMinorVersion; } private set { _mtfMinorVersion = value; } }
        public DateTime? DatabaseCreationDate { get { return _databaseCreationDate; } private set { _databaseCreationDate = value; } }
        public short? SortOrder { get { return _sortOrder; } private set { _sortOrder = value; } }
        public short? CodePage { get { return _codePage; } private set { _codePage = value; } }
        public byte? CompatibilityLevel { get { return _compatibilityLevel; } private set { _compatibilityLevel = value; } }
        public int? DatabaseVersion { get { return _databaseVersion; } private set { _databaseVersion = value; } }
        public int? BackupSetFlags { get { return _backupSetFlags; } private set { _backupSetFlags = value; } }
        public int? UnicodeLocale { get { return _unicodeLocale; } private set { _unicodeLocale = value; } }
        public int? UnicodeCompareStyle { get { return _unicodeCompareStyle; } private set { _unicodeCompareStyle = value; } }
        public string CollationName { get { return _collationName; } private set { _collationName = value; } }
        public bool? IsPasswordProtected { get { return _isPasswordProtected; } private set { _isPasswordProtected = value; } }
        public string RecoveryModel { get { return _recoveryModel; } private set { _recoveryModel = value; } }
        public bool? IsSingleUser { get { return _isSingleUser; } private set { _isSingleUser = value; } }
        public bool? HasBackupCheckSums { get { return _hasBackupCheckSums; } private set { _hasBackupCheckSums = value; } }
        public string KeyAlgorithm { get { return _keyAlgorithm; } private set { _keyAlgorithm = value; } }
        public byte?[] EncryptorThumbprint { get { return _encryptorThumbprint; } private set { _encryptorThumbprint = value; } }
        public string EncryptorType { get { return _encryptorType; } private set { _encryptorType = value; } }
        public bool? IsCompressed { get { return _isCompressed; } private set { _isCompressed = value; } }
        public string BackupTypeDescription { get { return _backupTypeDescription; } private set { _backupTypeDescription = value; } }

        private BackupMediaSet _backupMediaSet;
        private string
            _name,
            _description,
            _userName,
            _databaseName,
            _serverName,
            _machineName,
            _collationName,
            _recoveryModel,
            _keyAlgorithm,
            _encryptorType,
            _backupTypeDescription;
        private DateTime?
            _expirationDate,
            _databaseCreationDate,
            _backupStartDate,
            _backupFinishDate;
        private int?
            _backupSetId,
            _mediaSetId,
            _softwareVendorId,
            _position,
            _unicodeLocale,
            _unicodeCompareStyle,
            _backupSetFlags,
            _databaseVersion;
        private decimal?
            _firstLsn,
            _lastLsn,
            _checkpointLsn,
            _databaseBackupLsn,
            _backupSize,
            _forkPointLsn,
            _differentialBaseLsn,
            _compressedBackupSize;
        private Guid?
            _backupSetGuid,
            _databaseGuid,
            _differentialBaseGuid,
            _firstRecoveryForkID,
            _recoveryForkID,
            _familyGuid;
        /// <summary>
        /// The two version bytes here and the build short below are exposed only through
        /// BackupServerVersion.
        /// </summary>
        private byte?
            _softwareMajorVersion,
            _softwareMinorVersion,
            _firstFamilyNumber,
            _lastFamilyNumber,
            _catalogFamilyNumber,
            _mtfMinorVersion,
            _compatibilityLevel;
        private short?
            _softwareBuildVersion,
            _firstMediaNumber,
            _lastMediaNumber,
            _catalogMediaNumber,
            _timeZone,
            _sortOrder,
            _codePage;
        byte?[] _encryptorThumbprint;
        private Version _backupServerVersion;
        private BackupSetType? _backupSetType;
        private bool?
        _isDamaged,
        _isCopyOnly,
        _isSnapShot,
        _isReadOnly,
        _isPasswordProtected,
        _hasIncompleteMetaData,
        _hasBulkLoggedData,
        _beginsLogChain,
        _isForceOffline,
        _isSingleUser,
        _hasBackupCheckSums,
        _isCompressed;
        /// <summary>
        /// True only for sets built by the device-row constructor; read by LoadBackupMediaSet.
        /// </summary>
        private bool populateFromDevice;

        /// <summary>
        /// Stays Unknown unless a filled row carries a devicetype column.
        /// </summary>
        private DeviceType _deviceType = DeviceType.Unknown;
        public DeviceType DeviceType { get => _deviceType; private set => _deviceType = value; }
    }
}
