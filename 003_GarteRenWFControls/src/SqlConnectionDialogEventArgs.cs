using System;
using System.Data.Common;
using GarteRen.WF.Controls.Collections.Generic;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// A button of the SqlConnectionDialog was clicked (ButtonClick) or a connection was opened
    /// (Connected, Button = None). A handler that takes over sets Handled; one that keeps the open
    /// Connection sets it too, else the dialog goes on as if nobody listened.
    /// </summary>
    public class SqlConnectionDialogEventArgs : EventArgs
    {
        public SqlConnectionDialogEventArgs(Buttons button, string connectionString, DbConnection connection, SqlConnectionDialogProfile selectedProfile, SortableBindingList<SqlConnectionDialogProfile> profiles)
        {
            Button = button;
            ConnectionString = connectionString;
            Connection = connection;
            SelectedProfile = selectedProfile;
            Profiles = profiles;
        }

        public Buttons Button { get; private set; }
        public string ConnectionString { get; private set; }
        public DbConnection Connection { get; private set; }
        public SqlConnectionDialogProfile SelectedProfile { get; private set; }
        public SortableBindingList<SqlConnectionDialogProfile> Profiles { get; private set; }
        public bool Handled { get; set; }
    }
}
