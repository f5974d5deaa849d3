/*
 * Defines the dialog's fixed defaults and the public properties that forward to its controls or
 * lists, and routes UI events into the loading, search and profile logic. Selecting a search
 * pseudo entry in the server or database combo starts an async search. Picking another server
 * resets the database list. Every layout-related event re-runs SpringItemProfiles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteRen.WF.Controls.Collections.Generic;
using GarteRen.WF.Controls.Windows.Forms;

namespace GarteRen.WF.Controls
{
    public sealed partial class SqlConnectionDialog
    {
        #region Defaults

        /// <summary>
        /// The databases of the server itself, in lower case.
        /// </summary>
        internal static readonly List<string> SYSTEM_DATABASE_NAMES = new List<string> { "master", "model", "msdb", "tempdb" };

        /// <summary>
        /// Loaded from the resources once for the type and shared by all instances.
        /// </summary>
        private static readonly Image DEFAULT_HEADER_IMAGE = Properties.Resources.sql_connection_dialog_header_400x70;
        private static readonly Image DEFAULT_ADD_PROFILE_IMAGE = Properties.Resources.plus_add_green_16x16;
        private static readonly Image DEFAULT_SAVE_PROFILE_IMAGE = Properties.Resources.save_16x16;
        private static readonly Image DEFAULT_REMOVE_PROFILE_IMAGE = Properties.Resources.remove_16x16;
        private static readonly Image DEFAULT_CANCEL_SAVE_PROFILE_IMAGE = Properties.Resources.back_right_16x16;
        private static readonly Image DEFAULT_ANIMATE_CONNECTION_IMAGE = Properties.Resources.animate_spinning_wheel_32x32;
        private static readonly Size DEFAULT_MINIMUM_SIZE = new Size(310, 120);

        /// <summary>
        /// The vector with which SerializeProfiles encrypts the profiles under a password.
        /// </summary>
        private static readonly byte[] InitializationVector = { 0x47, 0x61, 0x72, 0x74, 0x65, 0x52, 0x65, 0x6E, 0x2E, 0x57, 0x46, 0x2E, 0x53, 0x51, 0x4C, 0x44 };

        #endregion
        #region ISqlConnectionDialogProfile

        /// <summary>
        /// Returns the live list bound to the combo, not a copy. Browsable(false) hides it from the
        /// designer's property grid.
        /// </summary>
        [Browsable(false)]
        public SafeSortableBindingList<ServerName> ServerNames
        {
            get { return _serverNames; }
        }

        [Browsable(false)]
        public SafeSortableBindingList<DatabaseName> DatabaseNames
        {
            get { return _databaseNames; }
        }

        /// <summary>
        /// The execution timeout in seconds (Connection options page).
        /// </summary>
        [Category("SqlConnectionDialog - Connection String")]
        [DefaultValue(30)]
        public int CommandTimeout
        {
            // The getter converts the NumericUpDown's decimal value to an int.
            get { return Convert.ToInt32(udExecutionTimeout.Value); }
            // Clamps to the control's range, because NumericUpDown.Value throws
            // ArgumentOutOfRangeException outside Minimum..Maximum. A value below Minimum becomes
            // Minimum, and one above Maximum becomes Maximum.
            set { udExecutionTimeout.Value = Math.Max(udExecutionTimeout.Minimum, Math.Min(udExecutionTimeout.Maximum, value)); }
        }

        [Category("SqlConnectionDialog")]
        [DefaultValue(false)]
        public bool RememberPassword
        {
            get { return chkRememberPassword.Checked; }
            set { chkRememberPassword.Checked = value; }
        }

        /// <summary>
        /// Whether the database list shows master, model, msdb and tempdb.
        /// </summary>
        [Category("SqlConnectionDialog")]
        [DefaultValue(false)]
        public bool IncludeSystemDatabases
        {
            get { return _includeSystemDatabases; }
            set
            {
                // Acts only on a real change. Turning it off removes the system names at once.
                // Turning it on adds nothing here; they return with the next database search.
                if (_includeSystemDatabases != value)
                {
                    _includeSystemDatabases = value;
                    if (!value)
                    {
                        RemoveSystemDatabaseNames();
                    }
                }
            }
        }

        [Category("SqlConnectionDialog")]
        [DefaultValue(true)]
        public bool UserCanModify { get; set; } = true;

        [Category("SqlConnectionDialog")]
        [DefaultValue(true)]
        public bool UserCanDelete { get; set; } = true;

        #endregion
        #region Event handlers

        /// <summary>
        /// Shared by buttons and tool-strip items. The sender is cast to Component because
        /// tool-strip items are not Controls.
        /// </summary>
        private async void Btn_Click(object sender, EventArgs e)
        {
            await ClickActions((Component)sender);
        }

        private void Authentication_CheckedChanged(object sender, EventArgs e)
        {
            // SQL authentication enables login and password. With AutoHideLoginAndPassword, they
            // are hidden under Windows authentication.
            bool sqlAuthentication = rdoUseSqlAuthentication.Checked;
            EnableHideLoginAndPassword(sqlAuthentication);
            EnableChangePassword(sqlAuthentication);

            if (AutoHideLoginAndPassword)
            {
                SetVisibleAutoHideLoginAndPassword(true, !sqlAuthentication);
            }
        }

        private async void cboServerNames_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ServerName item = cboServerNames.SelectedItem as ServerName;
            // The search pseudo entry starts server discovery. A real server clears the non-user
            // database names and re-places the pseudo entries.
            if (item != null && item.IsSearchServerText)
            {
                await SearchServerNames();
            }
            else
            {
                ClearDatabaseNames(false);
                RefreshDatabaseNames();
            }
        }

        private async void cboDatabaseNames_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DatabaseName item = cboDatabaseNames.SelectedItem as DatabaseName;
            // Only the search pseudo entry triggers work here. Choosing a real database does
            // nothing in this handler.
            if (item != null && item.IsSearchDatabaseText)
            {
                await SearchDatabaseNames();
            }
        }

        private void tcConnectionSettings_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == tpChangePassword)
            {
                // The expired-password title is visible exactly when the normal title is hidden.
                lblTitleChangePasswordExpired.Text = LabelTitleChangePasswordExpiredText;
                lblTitleChangePasswordExpired.Visible = !lblTitleChangePassword.Visible;

                // The login is copied only into an empty field, so text the user already typed
                // there is kept.
                if (txtLogin2.Text.Length == 0)
                {
                    txtLogin2.Text = txtLogin.Text;
                }
            }
        }

        private void tscbProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            SqlConnectionDialogProfile profile = tscbProfiles.SelectedItem as SqlConnectionDialogProfile;
            // A null or non-profile selection is ignored.
            if (profile != null)
            {
                LoadProfileValues(profile);
            }
        }

        private void tstProfileName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress keeps Enter and Escape from reaching the text box after they
                // save or cancel the profile.
                e.SuppressKeyPress = true;
                SaveProfile();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                CancelSaveProfile();
            }
        }

        /// <summary>
        /// SpringItemProfiles is re-run whenever the dialog or the profiles tool strip may have
        /// changed its load state, font, size or layout.
        /// </summary>
        private void SqlConnectionDialog_Load(object sender, EventArgs e)
        {
            SpringItemProfiles();
        }

        private void SqlConnectionDialog_FontChanged(object sender, EventArgs e)
        {
            SpringItemProfiles();
        }

        private void SqlConnectionDialog_SizeChanged(object sender, EventArgs e)
        {
            SpringItemProfiles();
        }

        private void tsProfiles_Layout(object sender, LayoutEventArgs e)
        {
            SpringItemProfiles();
        }

        private void tsProfiles_SizeChanged(object sender, EventArgs e)
        {
            SpringItemProfiles();
        }

        #endregion
    }
}
