/*
 * Exposes design-time properties that change the wording of the dialog's child controls and
 * properties that show or hide parts of it. Most text properties read and write straight through
 * to a child control's Text or ToolTipText, so the control itself holds the value and no separate
 * copy can fall out of step. The four combo-box item texts are the exception: they keep their own
 * backing fields and pass each new text to a Change... method. The visibility properties either
 * toggle a child's Visible flag or add and remove tab pages of tcConnectionSettings at fixed
 * positions. Several of them then re-run layout helpers that also read other properties, such as
 * AutoHideLoginAndPassword and IntegratedSecurity.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using GarteRen.WF.Controls.Localization.Interfaces.SqlConnectionDialog;
using GarteRen.WF.Controls.Properties;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// <b>EN:</b> Microsoft SQL server connection configurator<br />
    /// <b>PL:</b> Microsoft SQL server konfigurator połączeń
    /// </summary>
    public sealed partial class SqlConnectionDialog : UserControlBase, ISqlConnectionDialog, ISqlConnectionDialogLanguage, ISqlConnectionDialogLanguageMessages, ISqlConnectionDialogVisible, IHeaderControl, ISqlConnectionDialogConnectionString, ISqlConnectionDialogEnabled
    {
        #region Properties - Language

        /// <summary>
        /// SRDescription carries a key string for the text the property grid shows, and Category
        /// groups the property under "SqlConnectionDialog - Language". RefreshProperties.Repaint
        /// makes the grid repaint after a change. DefaultValue only tells the designer which value
        /// counts as unchanged, for bolding and serialization; it does not assign that text to the
        /// label at run time.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelProfileText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Profil")]
        public string LabelProfileText
        {
            // The getter returns whatever tslProfile currently shows, so the property cannot
            // disagree with the label. Every text property below that wraps a single control
            // follows this same read-through pattern.
            get { return tslProfile.Text; }
            set
            {
                // Assigning the same text again is a no-op, so repeated designer or runtime
                // assignments don't rewrite the label's Text.
                if (tslProfile.Text != value)
                {
                    tslProfile.Text = value;
                }
            }
        }

        /// <summary>
        /// This one is an auto-property, unlike its neighbours. Its value lives only in the hidden
        /// backing field, and no setter in this section copies it to any control's ToolTipText.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ToolStripButtonCancelSaveProfileToolTipText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Anuluj")]
        public string ToolStripButtonCancelSaveProfileToolTipText { get; set; }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ToolStripButtonAddProfileToolTipText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Dodaj profil")]
        public string ToolStripButtonAddProfileToolTipText
        {
            // ToolTipText on a ToolStrip button is the hover hint, so this changes only the
            // tooltip and not any visible caption.
            get { return tsbAddProfile.ToolTipText; }
            set
            {
                if (tsbAddProfile.ToolTipText != value)
                {
                    tsbAddProfile.ToolTipText = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ToolStripButtonSaveProfileToolTipText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Zapisz profil")]
        public string ToolStripButtonSaveProfileToolTipText
        {
            get { return tsbSaveProfile.ToolTipText; }
            set
            {
                if (tsbSaveProfile.ToolTipText != value)
                {
                    tsbSaveProfile.ToolTipText = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ToolStripButtonRemoveProfileToolTipText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Usuń profil")]
        public string ToolStripButtonRemoveProfileToolTipText
        {
            get { return tsbRemoveProfile.ToolTipText; }
            set
            {
                if (tsbRemoveProfile.ToolTipText != value)
                {
                    tsbRemoveProfile.ToolTipText = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_TabPageLoginDataText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Dane logowania")]
        public string TabPageLoginDataText
        {
            get { return tpLoginData.Text; }
            set
            {
                if (tpLoginData.Text != value)
                {
                    tpLoginData.Text = value;
                }
            }
        }

        /// <summary>
        /// In WinForms label text the character after an ampersand becomes the Alt access key and
        /// is underlined. "Nazwa &amp;serwera" therefore shows "Nazwa serwera" with Alt+S as its
        /// key; keep the ampersand when translating if the shortcut should survive.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelServerNameText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Nazwa &serwera")]
        public string LabelServerNameText
        {
            get { return lblServerName.Text; }
            set
            {
                if (lblServerName.Text != value)
                {
                    lblServerName.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelDatabaseNameText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Nazwa bazy danych")]
        public string LabelDatabaseNameText
        {
            get { return lblDatabaseName.Text; }
            set
            {
                if (lblDatabaseName.Text != value)
                {
                    lblDatabaseName.Text = value;
                }
            }
        }

        /// <summary>
        /// The ampersand sits before the access letter, so "Użyj autoryzacji &amp;Windows" gives
        /// Alt+W. "Użyj autoryzacji S&amp;QL Server" gives Alt+Q, because the letter after the
        /// ampersand is Q, not S.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_RadioButtonUseWindowsAuthenticationText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Użyj autoryzacji &Windows")]
        public string RadioButtonUseWindowsAuthenticationText
        {
            get { return rdoUseWindowsAuthentication.Text; }
            set
            {
                if (rdoUseWindowsAuthentication.Text != value)
                {
                    rdoUseWindowsAuthentication.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_RadioButtonUseSqlAuthenticationText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Użyj autoryzacji S&QL Server")]
        public string RadioButtonUseSqlAuthenticationText
        {
            get { return rdoUseSqlAuthentication.Text; }
            set
            {
                if (rdoUseSqlAuthentication.Text != value)
                {
                    rdoUseSqlAuthentication.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelLoginText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Login")]
        public string LabelLoginText
        {
            get { return lblLogin.Text; }
            set
            {
                // Only lblLogin is compared and read back, yet both lblLogin and lblLogin2 are
                // written. If lblLogin2 is ever changed on its own while lblLogin already equals
                // the new value, this setter skips the write and the two labels stay different.
                if (lblLogin.Text != value)
                {
                    lblLogin.Text = value;
                    lblLogin2.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelPasswordText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Hasło")]
        public string LabelPasswordText
        {
            get { return lblPassword.Text; }
            set
            {
                // Same pairing as the login label: lblPassword is the one compared and returned,
                // and lblPassword2 is updated only when lblPassword actually changes.
                if (lblPassword.Text != value)
                {
                    lblPassword.Text = value;
                    lblPassword2.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_CheckBoxRememberPasswordText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Zapamiętaj hasło")]
        public string CheckBoxRememberPasswordText
        {
            get { return chkRememberPassword.Text; }
            set
            {
                if (chkRememberPassword.Text != value)
                {
                    chkRememberPassword.Text = value;
                }
            }
        }

        /// <summary>
        /// "Pomo&amp;c" puts the access key on the last letter, so the button responds to Alt+C.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ButtonHelpText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Pomo&c")]
        public string ButtonHelpText
        {
            get { return btnHelp.Text; }
            set
            {
                if (btnHelp.Text != value)
                {
                    btnHelp.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ButtonConnectionTestText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Test połączenia")]
        public string ButtonConnectionTestText
        {
            get { return btnConnectionTest.Text; }
            set
            {
                if (btnConnectionTest.Text != value)
                {
                    btnConnectionTest.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ButtonConnectText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Połącz")]
        public string ButtonConnectText
        {
            get { return btnConnect.Text; }
            set
            {
                if (btnConnect.Text != value)
                {
                    btnConnect.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ButtonCancelText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Anuluj")]
        public string ButtonCancelText
        {
            get { return btnCancel.Text; }
            set
            {
                if (btnCancel.Text != value)
                {
                    btnCancel.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_TabPageConnectionOptionsText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Opcje połączenia")]
        public string TabPageConnectionOptionsText
        {
            get { return tpConnectionOptions.Text; }
            set
            {
                if (tpConnectionOptions.Text != value)
                {
                    tpConnectionOptions.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelNetworkProtocolText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Proto&kół sieciowy")]
        public string LabelNetworkProtocolText
        {
            get { return lblNetworkProtocol.Text; }
            set
            {
                if (lblNetworkProtocol.Text != value)
                {
                    lblNetworkProtocol.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelNetworkPacketSizeText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Rozmiar pakietu sieciowego")]
        public string LabelNetworkPacketSizeText
        {
            get { return lblNetworkPacketSize.Text; }
            set
            {
                if (lblNetworkPacketSize.Text != value)
                {
                    lblNetworkPacketSize.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelBytesText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("bajtów")]
        public string LabelBytesText
        {
            get { return lblBytes.Text; }
            set
            {
                if (lblBytes.Text != value)
                {
                    lblBytes.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelConnectionTimeoutText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Czas oczekiwania na &połączenie")]
        public string LabelConnectionTimeoutText
        {
            get { return lblConnectionTimeout.Text; }
            set
            {
                if (lblConnectionTimeout.Text != value)
                {
                    lblConnectionTimeout.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelSecondsText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("sekund")]
        public string LabelSecondsText
        {
            get { return lblSeconds.Text; }
            set
            {
                // lblSeconds and lblSeconds2 share one text. Only lblSeconds decides whether the
                // write happens and supplies the getter's value.
                if (lblSeconds.Text != value)
                {
                    lblSeconds.Text = value;
                    lblSeconds2.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelExecutionTimeoutText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Czas oczekiwania na &wykonanie")]
        public string LabelExecutionTimeoutText
        {
            get { return lblExecutionTimeout.Text; }
            set
            {
                if (lblExecutionTimeout.Text != value)
                {
                    lblExecutionTimeout.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_CheckBoxEncryptConnectionText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Połączenie &szyfrowane")]
        public string CheckBoxEncryptConnectionText
        {
            get { return chkEncryptConnection.Text; }
            set
            {
                if (chkEncryptConnection.Text != value)
                {
                    chkEncryptConnection.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ButtonRestoreDefaultText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Przywróć domyślnie")]
        public string ButtonRestoreDefaultText
        {
            get { return btnRestoreDefault.Text; }
            set
            {
                if (btnRestoreDefault.Text != value)
                {
                    btnRestoreDefault.Text = value;
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ComboBoxItemSearchServerText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("<wyszukaj serwer...>")]
        public string ComboBoxItemSearchServerText
        {
            // These combo-box item texts have no single control to read back from. The getter
            // therefore returns the stored field rather than any item currently in a list.
            get { return _comboBoxItemSearchServerText; }
            set 
            {
                if (_comboBoxItemSearchServerText != value)
                {
                    // The field is overwritten before the helper runs. As a result the helper
                    // receives only the new text, and the previous text can no longer be read from
                    // the field.
                    _comboBoxItemSearchServerText = value;
                    ChangeSearchServerText(value);
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ComboBoxItemDefaultDatabaseText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("<domyślna>")]
        public string ComboBoxItemDefaultDatabaseText
        {
            get { return _comboBoxItemDefaultDatabaseText; }
            set
            {
                // Same pattern as the search-server text: store first, then pass the new text to
                // ChangeDefaultDatabaseText, and only when the text really differs.
                if (_comboBoxItemDefaultDatabaseText != value) 
                {
                    _comboBoxItemDefaultDatabaseText = value;
                    ChangeDefaultDatabaseText(value);
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ComboBoxItemSearchDatabaseText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("<wyszukaj bazę danych...>")]
        public string ComboBoxItemSearchDatabaseText
        {
            get { return _comboBoxItemSearchDatabaseText; }
            set {
                if (_comboBoxItemSearchDatabaseText != value) 
                {
                    _comboBoxItemSearchDatabaseText = value;
                    ChangeSearchDatabaseText(value);
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ComboBoxItemDefaultProtocolText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("<domyślny>")]
        public string ComboBoxItemDefaultProtocolText
        {
            get { return _comboBoxItemDefaultProtocolText; }
            set 
            {
                // Default-protocol placeholder text follows the same store-then-notify order as
                // the other three combo-box item texts.
                if (_comboBoxItemDefaultProtocolText != value) 
                {
                    _comboBoxItemDefaultProtocolText = value;
                    ChangeDefaultProtocolText(value);
                }
            }
        }

        /// <summary>
        /// <b>EN:</b> Gets or sets the text associated with the "Additional connection options" tab page.<br />
        /// <b>PL:</b> Pobiera lub ustawia tekst powiązany z zakładką "Dodatkowe opcje połączenia".
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_TabPageAdditionalConnectionOptionsText_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Dodatkowe opcje połączenia")]
        public string TabPageAdditionalConnectionOptionsText
        {
            get { return tpAdditionalConnectionOptions.Text; }
            set
            {
                if (tpAdditionalConnectionOptions.Text != value)
                {
                    tpAdditionalConnectionOptions.Text = value;
                }
            }
        }

        #endregion

        #region Properties - Visible

        /// <summary>
        /// The visibility group uses the category "SqlConnectionDialog - Visible".
        /// DefaultValue(true) marks showing the element as the unchanged designer state.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleButtonSaveProfile_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonSaveProfile
        {
            get { return tsbSaveProfile.Visible; }
            set
            {
                // Unlike the text properties, the visibility setters have no equality check. Each
                // assignment reapplies the state and reruns any follow-up calls.
                tsbSaveProfile.Visible = value;
                
                // Hiding the save button also hides the add button through its own property.
                // Showing the save button again leaves the add button as it is, so a later true
                // must be set on both.
                if (!value)
                {
                    VisibleButtonAddProfile = value;
                }
                
                // Runs after every assignment, whether or not the visibility actually changed.
                SpringItemProfiles();
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleButtonRemoveProfile_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonRemoveProfile
        {
            get { return tsbRemoveProfile.Visible; }
            set
            {
                tsbRemoveProfile.Visible = value;
                SpringItemProfiles();
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleTabPageConnectionOptions_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleTabPageConnectionOptions
        {
            // Tab pages are hidden by taking them out of the tab control, so visibility here means
            // "is this page a child of tcConnectionSettings" and not the page's own Visible flag.
            get { return tcConnectionSettings.Contains(tpConnectionOptions); }
            set
            {
                if (value)
                {
                    if (!tcConnectionSettings.Contains(tpConnectionOptions))
                    {
                        // Index 1 places the page second, right after the first page. For example,
                        // pages [Login, Additional, ChangePassword] become [Login,
                        // ConnectionOptions, Additional, ChangePassword].
                        tcConnectionSettings.TabPages.Insert(1, tpConnectionOptions);
                    }
                }
                else
                {
                    if (tcConnectionSettings.Contains(tpConnectionOptions))
                    {
                        // Removing a page from the collection does not dispose it. The
                        // tpConnectionOptions field still references it, which lets the setter
                        // insert the same page, with its controls and values, again later.
                        tcConnectionSettings.TabPages.Remove(tpConnectionOptions);
                    }
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleCheckBoxSavePassword_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleCheckBoxSavePassword
        {
            get { return _visibleCheckBoxSavePassword; }
            set
            {
                // The flag is stored before the helper call, and the current
                // AutoHideLoginAndPassword and IntegratedSecurity values are passed in. The login
                // and password area is therefore recomputed with all three settings.
                _visibleCheckBoxSavePassword = value;
                
                SetVisibleAutoHideLoginAndPassword(AutoHideLoginAndPassword, IntegratedSecurity);
                
                if (value)
                {
                    // The height is computed from PreferredSize rather than from the current
                    // Height, so assigning the same value repeatedly does not accumulate. With a
                    // preferred height of 200 and a checkbox height of 17, true gives 217 and
                    // false gives 183 every time.
                    tcConnectionSettings.Height = tcConnectionSettings.PreferredSize.Height + chkRememberPassword.Height;
                }
                else
                {
                    tcConnectionSettings.Height = tcConnectionSettings.PreferredSize.Height - chkRememberPassword.Height;
                }

            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleButtonHelp_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonHelp
        {
            // In WinForms the Visible getter also reports false while any parent is hidden. Before
            // the dialog is shown, these getters can therefore return false even after true was
            // assigned.
            get { return btnHelp.Visible; }
            set { btnHelp.Visible = value; }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleButtonConnectionTest_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonConnectionTest
        {
            get { return btnConnectionTest.Visible; }
            set { btnConnectionTest.Visible = value; }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleButtonConnect_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonConnect
        {
            get { return btnConnect.Visible; }
            set { btnConnect.Visible = value; }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleButtonCancel_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonCancel
        {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleSearchServer_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleSearchServer
        {
            get { return _visibleSearchServer; }
            set
            {
                // The field is the source of truth for the getter. The combo-box item itself is
                // then inserted or removed to match it.
                _visibleSearchServer = value;
                
                // There is no change check, so assigning true twice calls InsertSearchServerText
                // twice, and false twice calls the removal twice.
                if (_visibleSearchServer)
                {
                    InsertSearchServerText();
                }
                else
                {
                    RemoveInternalSearchServerText();
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleDefaultDatabase_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleDefaultDatabase
        {
            get { return _visibleDefaultDatabase; }
            set
            {
                _visibleDefaultDatabase = value;
                // When shown, the default-database placeholder item is inserted into the database
                // list.
                if (_visibleDefaultDatabase)
                {
                    InsertDefaultDatabaseText();
                }
                else
                {
                    RemoveInternalDefaultDatabaseText();
                    // The comparison uses the current placeholder text. If the box still displays
                    // it after the list item is removed, it would look like a typed database name,
                    // so the text is cleared.
                    if (cboDatabaseNames.Text == ComboBoxItemDefaultDatabaseText)
                    {
                        cboDatabaseNames.Text = "";
                    }
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleSearchDatabase_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleSearchDatabase
        {
            get { return _visibleSearchDatabase; }
            set
            {
                // Mirrors the search-server switch for the database list: store the flag, then
                // insert or remove the search placeholder item, without checking for a change.
                _visibleSearchDatabase = value;
                if (_visibleSearchDatabase)
                {
                    InsertSearchDatabaseText();
                }
                else
                {
                    RemoveInternalSearchDatabaseText();
                }
            }
        }

        /// <summary>
        /// <b>EN:</b> Gets or sets the visibility of the "Additional connection options" tab page.<br />
        /// <b>PL:</b> Pobiera lub ustawia widoczność zakładki "Dodatkowe opcje połączenia".
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleTabPageAdditionalConnectionOptions_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleTabPageAdditionalConnectionOptions
        {
            get { return tcConnectionSettings.Contains(tpAdditionalConnectionOptions); }
            set
            {
                if (value)
                {
                    if (!tcConnectionSettings.Contains(tpAdditionalConnectionOptions))
                    {
                        // The insertion index depends on whether the connection-options page is
                        // present, which keeps the order Login, ConnectionOptions, Additional.
                        // With the options page shown, [Login, ConnectionOptions, ChangePassword]
                        // becomes [Login, ConnectionOptions, Additional, ChangePassword]. Without
                        // it, [Login, ChangePassword] becomes [Login, Additional, ChangePassword].
                        if (tcConnectionSettings.Contains(tpConnectionOptions))
                        {
                            tcConnectionSettings.TabPages.Insert(2, tpAdditionalConnectionOptions);
                        }
                        else
                        {
                            tcConnectionSettings.TabPages.Insert(1, tpAdditionalConnectionOptions);    
                        }
                    }
                }
                else
                {
                    if (tcConnectionSettings.Contains(tpAdditionalConnectionOptions))
                    {
                        tcConnectionSettings.TabPages.Remove(tpAdditionalConnectionOptions);
                    }
                }
            }
        }

        /// <summary>
        /// <b>EN:</b> Gets or sets the visibility of the "Change password" tab page.<br />
        /// <b>PL:</b> Pobiera lub ustawia widoczność zakładki "Zmiana hasła".
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleTabPageChangePassword_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleTabPageChangePassword
        {
            get { return tcConnectionSettings.Contains(tpChangePassword); }
            set
            {
                if (value)
                {
                    if (!tcConnectionSettings.Contains(tpChangePassword))
                    {
                        // Add appends at the end, so the change-password page always ends up as
                        // the last tab.
                        tcConnectionSettings.TabPages.Add(tpChangePassword);
                    }

                    // Runs on every true assignment, even when the page was already present. It
                    // passes whether SQL Server authentication is currently selected.
                    EnableChangePassword(rdoUseSqlAuthentication.Checked);
                }
                else
                {
                    if (tcConnectionSettings.Contains(tpChangePassword))
                    {
                        tcConnectionSettings.TabPages.Remove(tpChangePassword);
                    }
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_AutoHideLoginAndPassword_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]
        public bool AutoHideLoginAndPassword
        {
            get { return _autoHideLoginAndPassword; }
            set 
            { 
                // The field is stored before the helper runs, and the current IntegratedSecurity
                // value is passed alongside it.
                _autoHideLoginAndPassword = value;
                SetVisibleAutoHideLoginAndPassword(_autoHideLoginAndPassword, IntegratedSecurity);
            }
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_AutoShowAnimatedImageProgress_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool AutoShowAnimatedImageProgress
        {
            // The setter only stores the flag. Nothing in this setter shows, hides or starts any
            // progress image.
            get { return _autoShowAnimatedImageProgress; }
            set { _autoShowAnimatedImageProgress = value; }
        }

        #endregion
    }
}
