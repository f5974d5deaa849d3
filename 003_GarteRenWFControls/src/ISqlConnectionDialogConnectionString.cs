/*
 * The parts of a SQL connection string as separate properties: server, database, integrated
 * security or user and password, persisted security info, protocol, packet size, timeout and
 * encryption.
 */
#region using


#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlConnectionDialogConnectionString
    {
        string ServerName { get; set; }
        string DatabaseName { get; set; }
        bool IntegratedSecurity { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        bool PersistSecurityInfo { get; set; }
        string NetworkProtocolName { get; set; }
        int PacketSize { get; set; }
        int ConnectTimeout { get; set; }
        bool EncryptConnection { get; set; }
    }
}
