/*
 * Describes one saved setting of the connection dialog as a data contract: its name, its
 * connection string, command timeout, server and database lists, and the flags that show or enable
 * parts of the dialog. The constructor gives every new profile its defaults. A private property
 * stands in for ConnectionString when the profile is serialized, so the password is written only
 * when RememberPassword is set. DataSource and InitialCatalog are read from the connection string
 * each time they are asked for, and CompareTo orders profiles by name.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using GarteRen.WF.Controls.Collections.Generic;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// A saved setting of the SqlConnectionDialog: its connection string, options, lists and the
    /// visibility and availability of its parts. SqlConnectionDialog.SerializeProfiles keeps the
    /// password of the connection string only when RememberPassword is set.
    /// </summary>
    [DataContract]
    public class SqlConnectionDialogProfile : ISqlConnectionDialogProfile, IComparable<SqlConnectionDialogProfile>
    {
        /// <summary>
        /// A new profile has an empty name and connection string, a 30 command timeout, empty
        /// server and database lists, and may be changed and deleted by the user. It also turns on
        /// most visibility and enabled flags, so a fresh profile shows and enables nearly the whole
        /// dialog.
        /// </summary>
        public SqlConnectionDialogProfile()
        {
            Name = "";
            ConnectionString = "";
            CommandTimeout = 30;
            UserCanModify = true;
            UserCanDelete = true;
            ServerNames = new SafeSortableBindingList<ServerName>();
            DatabaseNames = new SafeSortableBindingList<DatabaseName>();

            VisibleHeader = true;
            VisibleButtonHelp = true;
            VisibleButtonCancel = true;
            VisibleButtonConnectionTest = true;
            VisibleButtonConnect = true;
            VisibleProfilePanel = true;
            VisibleButtonAddProfile = true;
            VisibleButtonSaveProfile = true;
            VisibleButtonRemoveProfile = true;
            VisibleCheckBoxSavePassword = true;
            VisibleSearchServer = true;
            VisibleDefaultDatabase = true;
            VisibleSearchDatabase = true;
            VisibleTabPageConnectionOptions = true;
            VisibleTabPageAdditionalConnectionOptions = true;
            AutoShowAnimatedImageProgress = true;

            EnabledListServers = true;
            EnabledListDatabases = true;
            EnabledListNetworkProtocols = true;
            EnabledPackageSize = true;
            EnabledConnectTimeout = true;
            EnabledCommandTimeout = true;
            EnabledEncryptConnection = true;
        }

        [DataMember(Order = 0)]
        public string Name { get; set; }

        public string ConnectionString { get; set; }

        /// <summary>
        /// The connection string as it is saved: without the password unless RememberPassword.
        /// </summary>
        [DataMember(Name = "ConnectionString", Order = 1)]
        private string SavedConnectionString
        {
            get
            {
                // The string is saved unchanged when the password is to be remembered, or when
                // there is nothing to parse.
                if (RememberPassword || string.IsNullOrEmpty(ConnectionString))
                {
                    return ConnectionString;
                }

                // For example, "Data Source=srv;Initial Catalog=db;User ID=u;Password=p" with
                // RememberPassword off is saved as "Data Source=srv;Initial Catalog=db;User ID=u".
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConnectionString);
                builder.Remove("Password");
                return builder.ConnectionString;
            }
            // On load, the stored string goes straight back into ConnectionString, so a profile
            // saved without its password comes back without one.
            set { ConnectionString = value; }
        }

        /// <summary>
        /// The server of the connection string.
        /// </summary>
        public string DataSource
        {
            // Parses the connection string on every read; an empty string gives "" instead of a
            // parse.
            get { return string.IsNullOrEmpty(ConnectionString) ? "" : new SqlConnectionStringBuilder(ConnectionString).DataSource; }
        }

        /// <summary>
        /// The database of the connection string.
        /// </summary>
        public string InitialCatalog
        {
            // Same parsing rule as DataSource; an empty string gives "".
            get { return string.IsNullOrEmpty(ConnectionString) ? "" : new SqlConnectionStringBuilder(ConnectionString).InitialCatalog; }
        }

        [DataMember] public int CommandTimeout { get; set; }
        [DataMember] public bool RememberPassword { get; set; }
        [DataMember] public bool IncludeSystemDatabases { get; set; }
        /// <summary>
        /// Both lists are created by the constructor and have private setters, so callers fill the
        /// existing lists instead of replacing them.
        /// </summary>
        [DataMember] public SafeSortableBindingList<ServerName> ServerNames { get; private set; }
        [DataMember] public SafeSortableBindingList<DatabaseName> DatabaseNames { get; private set; }
        [DataMember] public bool UserCanModify { get; set; }
        [DataMember] public bool UserCanDelete { get; set; }

        #region ISqlConnectionDialogVisible

        [DataMember] public bool VisibleHeader { get; set; }
        [DataMember] public bool VisibleButtonHelp { get; set; }
        [DataMember] public bool VisibleButtonCancel { get; set; }
        [DataMember] public bool VisibleButtonConnectionTest { get; set; }
        [DataMember] public bool VisibleButtonConnect { get; set; }
        [DataMember] public bool VisibleProfilePanel { get; set; }
        [DataMember] public bool VisibleButtonAddProfile { get; set; }
        [DataMember] public bool VisibleButtonSaveProfile { get; set; }
        [DataMember] public bool VisibleButtonRemoveProfile { get; set; }
        [DataMember] public bool VisibleCheckBoxSavePassword { get; set; }
        [DataMember] public bool VisibleSearchServer { get; set; }
        [DataMember] public bool VisibleDefaultDatabase { get; set; }
        [DataMember] public bool VisibleSearchDatabase { get; set; }
        [DataMember] public bool VisibleTabPageConnectionOptions { get; set; }
        [DataMember] public bool VisibleTabPageAdditionalConnectionOptions { get; set; }
        /// <summary>
        /// This flag and AutoHideLoginAndPassword are not set in the constructor, so a new profile
        /// starts with both false.
        /// </summary>
        [DataMember] public bool VisibleTabPageChangePassword { get; set; }
        [DataMember] public bool AutoHideLoginAndPassword { get; set; }
        [DataMember] public bool AutoShowAnimatedImageProgress { get; set; }

        #endregion
        #region ISqlConnectionDialogEnabled

        [DataMember] public bool EnabledListServers { get; set; }
        [DataMember] public bool EnabledListDatabases { get; set; }
        [DataMember] public bool EnabledListNetworkProtocols { get; set; }
        [DataMember] public bool EnabledPackageSize { get; set; }
        [DataMember] public bool EnabledConnectTimeout { get; set; }
        [DataMember] public bool EnabledCommandTimeout { get; set; }
        [DataMember] public bool EnabledEncryptConnection { get; set; }

        #endregion

        public int CompareTo(SqlConnectionDialogProfile other)
        {
            // Compares names case-insensitively in the current culture, so "Prod" and "prod"
            // compare equal. A null other gives 1, which places null profiles before all others.
            return other == null ? 1 : string.Compare(Name, other.Name, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            // Returns the bare name, so a profile with no name shows as an empty string.
            return Name;
        }
    }
}
