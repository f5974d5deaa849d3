using System;
using System.Data.Common;
using System.Text;
using GarteRen.WF.Controls.SMO.Base;
using GarteRen.WF.Controls.SMO.Utils;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// One medium (a family or one of its mirrors) of a backup media set
    /// (msdb.dbo.backupmediafamily).
    /// </summary>
    [Serializable]
    internal sealed class BackupMedia : CommandBase
    {
        internal BackupMedia(Server server)
            : base(server.Connection)
        {
            Server = server;
        }

        protected override void Cleaner()
        {
            base.Cleaner();
            Server = null;
        }

        internal override void Fill(DbDataReader dr)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                switch (dr.GetName(i).ToLowerInvariant())
                {
                    case "media_set_id":
                        MediaSetId = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                        break;
                    case "family_sequence_number":
                        FamilySequenceNumber = dr.IsDBNull(i) ? 0 : dr.GetByte(i);
                        break;
                    case "mirror":
                        MirrorSequenceNumber = dr.IsDBNull(i) ? 0 : dr.GetByte(i);
                        break;
                    case "media_family_id":
                        MediaFamilyId = dr.IsDBNull(i) ? (Guid?)null : dr.GetGuid(i);
                        break;
                    case "media_name":
                        MediaName = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "device_type":
                        MediaType = dr.IsDBNull(i) ? DeviceType.Unknown : ConvertDeviceType(dr.GetByte(i));
                        break;
                    default:
                        throw new MissingFieldException(GetType().FullName, dr.GetName(i));
                }
            }
        }

        protected override string IncludeExists(bool addNot)
        {
            return string.Format(InvariantCulture, "IF {0} EXISTS (SELECT * FROM msdb.dbo.backupmediafamily WHERE media_set_id = {1} AND family_sequence_number = {2} AND mirror = {3})",
                addNot ? "NOT" : "", MediaSetId, FamilySequenceNumber, MirrorSequenceNumber);
        }

        /// <summary>
        /// The device type of the backup history and of a backup header: 2 disk, 5 tape,
        /// 7 virtual device, 9 URL; above 100 a backup device (sys.backup_devices).
        /// </summary>
        internal static DeviceType ConvertDeviceType(byte deviceType)
        {
            if (deviceType > 100)
            {
                return DeviceType.LogicalDevice;
            }

            switch (deviceType)
            {
                case 2: return DeviceType.File;
                case 5: return DeviceType.Tape;
                case 7: return DeviceType.VirtualDevice;
                case 9: return DeviceType.Url;
                default: return DeviceType.Unknown;
            }
        }

        /// <summary>
        /// The medium as RESTORE names it, with a leading space: " DISK = N'c:\a.bak'", or the
        /// bracketed name of a backup device.
        /// </summary>
        internal string GetBackupMediaNameForScript(string mediaName, DeviceType mediaType)
        {
            switch (mediaType)
            {
                case DeviceType.LogicalDevice:
                    return " " + SqlSmoObject.MakeSqlBraket(mediaName);
                case DeviceType.Tape:
                    return " TAPE = " + SqlSmoObject.MakeSqlString(mediaName);
                case DeviceType.Url:
                    return " URL = " + SqlSmoObject.MakeSqlString(mediaName);
                case DeviceType.VirtualDevice:
                    return " VIRTUAL_DEVICE = " + SqlSmoObject.MakeSqlString(mediaName);
                default:
                    return " DISK = " + SqlSmoObject.MakeSqlString(mediaName);
            }
        }

        /// <summary>
        /// Appends CREDENTIAL = N'...' when the medium has a credential (a URL medium); true when
        /// it wrote.
        /// </summary>
        internal bool AddCredential(StringBuilder builder)
        {
            if (string.IsNullOrEmpty(CredentialName))
            {
                return false;
            }

            builder.Append("CREDENTIAL = ").Append(SqlSmoObject.MakeSqlString(CredentialName));
            return true;
        }

        public Server Server { get; private set; }
        public int? MediaSetId { get; private set; }
        public Guid? MediaFamilyId { get; private set; }
        public int FamilySequenceNumber { get; private set; }
        public int MirrorSequenceNumber { get; private set; }
        public string MediaName { get; set; }
        public DeviceType MediaType { get; set; }
        /// <summary>The credential that reads a URL medium; the history does not keep it.</summary>
        public string CredentialName { get; set; }
    }
}
