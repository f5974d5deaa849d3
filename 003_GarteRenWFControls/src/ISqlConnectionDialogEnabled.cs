/*
 * Switches that enable the server, database and protocol lists and the packet size, connect
 * timeout, command timeout and encryption settings.
 */
#region using


#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlConnectionDialogEnabled
    {
        bool EnabledListServers { get; set; }
        bool EnabledListDatabases { get; set; }
        bool EnabledListNetworkProtocols { get; set; }
        bool EnabledPackageSize { get; set; }
        bool EnabledConnectTimeout { get; set; }
        bool EnabledCommandTimeout { get; set; }
        bool EnabledEncryptConnection { get; set; }
    }
}
