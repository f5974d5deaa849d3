/*
 * Exposes the editor's captions and the visibility of its child controls as designer-browsable
 * properties. Each property passes straight through to a child control, a tree node, a grid
 * column, the embedded sse editor or a backing string field. Every setter compares against the
 * current value first, so assigning an unchanged value neither writes to the control nor triggers
 * any follow-up helper. Visibility setters call layout helpers such as VisibleToolStripHeader,
 * VisibleSeparatorStatus or VisibleEnforcePassword after toggling a control. Tree-node caption
 * setters also refresh lblTitle from the selected node. The two script-button captions are kept in
 * fields and applied to tsbScript depending on whether pnlScript is in front.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Microsoft.Win32;
using GarteRen.Types;
using GarteRen.WF.Controls;
using GarteRen.Diagnostics;
using System.Management;

namespace GarteRen.WF.Controls {
    /// <summary>
    /// SqlLoginEditor control for server managment
    /// </summary>
    public sealed partial class SqlLoginEditor : UserControlBase, ISqlLoginEditor, ISqlLoginEditorLanguage, ISqlLoginEditorLanguageMessages, ISqlScriptEditorLanguage, ISqlLoginEditorVisible, ISqlLoginEditorConnection {

        #region ISqlScriptEditorLanguage

        /// <summary>
        /// Forwards to the property of the same name on sse, so this control keeps no copy and
        /// always reads back whatever sse currently holds. The DefaultValue of "ms" only tells the
        /// designer when to skip serializing the value and what Reset restores. It does not
        /// initialize anything.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_StatusLabelShortMillisecondsText_SUMMARY")]
        [Category("SqlLoginEditor - Language - SqlScriptEditor")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("ms")]
        public string StatusLabelShortMillisecondsText {
            get {
                return sse.StatusLabelShortMillisecondsText;
            }
            set {
                // The guard skips writing into sse when the same text is assigned again, for
                // example when the designer replays a serialized value that already matches.
                if (sse.StatusLabelShortMillisecondsText != value) {
                    sse.StatusLabelShortMillisecondsText = value;
                }
            }
        }

        /// <summary>
        /// This is an explicit interface implementation with only a getter. It is reachable only
        /// through an ISqlScriptEditorLanguage reference, it is not a public member of
        /// SqlLoginEditor, and nothing here can change the text, which is read straight from sse on
        /// every access.
        /// </summary>
        [Description("Tekst etykiety paska statusu, Szybkość.")]
        [Category("SqlLoginEditor - Language - SqlScriptEditor")]
        [DefaultValue("Szybkość")]
        string ISqlScriptEditorLanguage.StatusLabelSpeedText {
            get {
                return sse.StatusLabelSpeedText;
            }
        }

        #endregion

        #region ISqlLoginEditorVisible

        /// <summary>
        /// Reads and writes tsbScript's Visible flag. The setter orders its steps by direction:
        /// when showing, VisibleToolStripHeader(true) runs before the button appears; when hiding,
        /// the button disappears before VisibleToolStripHeader(false) runs. Either way the helper
        /// is called while tsbScript is hidden, and swapping the steps would change the button
        /// state the helper runs against.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleButtonScript_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonScript {
            get {
                return tsbScript.Visible;
            }
            // ToolStripItem.Visible's getter reports whether the item is actually displayed, which
            // needs its tool strip to be visible too. While the strip is hidden the getter returns
            // false: a request to hide is then skipped by the guard, and a request to show always
            // runs both steps.
            set {
                if (tsbScript.Visible != value) {
                    if (value) {
                        // Show path: the header helper is called before the button is revealed.
                        VisibleToolStripHeader(value);
                        tsbScript.Visible = value;
                    } else {
                        // Hide path: the button is hidden first, and only then is the header
                        // helper told to hide.
                        tsbScript.Visible = value;
                        VisibleToolStripHeader(value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as VisibleButtonScript, applied to tsbHelp. Both buttons share
        /// VisibleToolStripHeader, and in either direction the helper is called while tsbHelp is
        /// hidden.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleButtonHelp_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonHelp {
            get {
                return tsbHelp.Visible;
            }
            set {
                if (tsbHelp.Visible != value) {
                    if (value) {
                        VisibleToolStripHeader(value);
                        tsbHelp.Visible = value;
                    } else {
                        tsbHelp.Visible = value;
                        VisibleToolStripHeader(value);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles btnSearchLogin only. Unlike most visibility setters in this group, it calls no
        /// layout helper afterwards, so no neighbouring control is rearranged.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleButtonSearchLogin_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonSearchLogin {
            get {
                return btnSearchLogin.Visible;
            }
            set {
                if (btnSearchLogin.Visible != value) {
                    btnSearchLogin.Visible = value;
                }
            }
        }

        /// <summary>
        /// The permission, login-enabled and locked-out checkboxes each call VisibleSeparatorStatus
        /// after changing their own Visible flag, so the helper runs with the new state of
        /// whichever box was toggled. Control.Visible's getter returns false while any parent is
        /// hidden. Before the control is shown, a request to hide is therefore skipped by the
        /// guard, while a request to show always reaches the helper.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleCheckBoxPermissionToConnetToDatabase_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleCheckBoxPermissionToConnetToDatabase {
            get {
                return chkPermissionToConnetToDatabase.Visible;
            }
            set {
                if (chkPermissionToConnetToDatabase.Visible != value) {
                    chkPermissionToConnetToDatabase.Visible = value;
                    // Called only when the visibility actually changed, after the assignment
                    // above.
                    VisibleSeparatorStatus();
                }
            }
        }

        /// <summary>
        /// Shares VisibleSeparatorStatus with the permission and locked-out checkboxes. Toggling
        /// any one of the three reruns the same helper.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleCheckBoxLoginEnabled_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleCheckBoxLoginEnabled {
            get {
                return chkLoginEnabled.Visible;
            }
            set {
                if (chkLoginEnabled.Visible != value) {
                    chkLoginEnabled.Visible = value;
                    VisibleSeparatorStatus();
                }
            }
        }

        /// <summary>
        /// Third member of the status group. Like the other two, it updates its own flag before
        /// calling VisibleSeparatorStatus.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleCheckBoxLoginLockedOut_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleCheckBoxLoginLockedOut {
            get {
                return chkLoginLockedOut.Visible;
            }
            set {
                if (chkLoginLockedOut.Visible != value) {
                    chkLoginLockedOut.Visible = value;
                    VisibleSeparatorStatus();
                }
            }
        }

        /// <summary>
        /// The policy, expiration and must-change-password checkboxes share VisibleEnforcePassword.
        /// Each setter assigns its own Visible flag first and then calls the helper.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleCheckBoxEnforcePasswordPolicy_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleCheckBoxEnforcePasswordPolicy {
            get {
                return chkEnforcePasswordPolicy.Visible;
            }
            set {
                if (chkEnforcePasswordPolicy.Visible != value) {
                    chkEnforcePasswordPolicy.Visible = value;
                    VisibleEnforcePassword();
                }
            }
        }

        /// <summary>
        /// Second member of the password-option group, handled exactly like
        /// VisibleCheckBoxEnforcePasswordPolicy.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleCheckBoxEnforcePasswordExpiration_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleCheckBoxEnforcePasswordExpiration {
            get {
                return chkEnforcePasswordExpiration.Visible;
            }
            set {
                if (chkEnforcePasswordExpiration.Visible != value) {
                    chkEnforcePasswordExpiration.Visible = value;
                    VisibleEnforcePassword();
                }
            }
        }

        /// <summary>
        /// Third member of the password-option group. Its change is followed by
        /// VisibleEnforcePassword, like the other two.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleCheckBoxUserMustChangePassword_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleCheckBoxUserMustChangePassword {
            get {
                return chkUserMustChangePassword.Visible;
            }
            set {
                if (chkUserMustChangePassword.Visible != value) {
                    chkUserMustChangePassword.Visible = value;
                    VisibleEnforcePassword();
                }
            }
        }

        /// <summary>
        /// After changing the radio button's flag, this calls VisibleMappedToCertificate with a
        /// fixed false argument. The same false is passed whether the button was just shown or
        /// hidden, so this setter never uses the helper's other argument value.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleRadioButtonMappedToCertificate_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleRadioButtonMappedToCertificate {
            get {
                return rdoMappedToCertificate.Visible;
            }
            set {
                if (rdoMappedToCertificate.Visible != value) {
                    rdoMappedToCertificate.Visible = value;
                    VisibleMappedToCertificate(false);
                }
            }
        }

        /// <summary>
        /// Mirrors VisibleRadioButtonMappedToCertificate for the asymmetric-key option. It also
        /// passes false to its helper in both directions.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleRadioButtonMappedToAsymmetricKey_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleRadioButtonMappedToAsymmetricKey {
            get {
                return rdoMappedToAsymmetricKey.Visible;
            }
            set {
                if (rdoMappedToAsymmetricKey.Visible != value) {
                    rdoMappedToAsymmetricKey.Visible = value;
                    VisibleMappedToAsymmetricKey(false);
                }
            }
        }

        /// <summary>
        /// Toggles the WITH credential checkbox, then calls VisibleMapToCredentialWith so the
        /// dependent layout follows the new state.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleCheckBoxMapToCredentialWith_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleCheckBoxMapToCredentialWith {
            get {
                return chkMapToCredentialWith.Visible;
            }
            set {
                if (chkMapToCredentialWith.Visible != value) {
                    chkMapToCredentialWith.Visible = value;
                    VisibleMapToCredentialWith();
                }
            }
        }

        /// <summary>
        /// Toggles the ADD credential checkbox, then calls VisibleMapToCredentialAdd. This pair of
        /// credential options uses two separate helpers, not a shared one.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleCheckBoxMapToCredentialAdd_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleCheckBoxMapToCredentialAdd {
            get {
                return chkMapToCredentialAdd.Visible;
            }
            set {
                if (chkMapToCredentialAdd.Visible != value) {
                    chkMapToCredentialAdd.Visible = value;
                    VisibleMapToCredentialAdd();
                }
            }
        }

        /// <summary>
        /// Visibility is keyed on cboDatabases. VisibleDefaultDatabase runs after the combo box's
        /// flag has changed, so any related layout is driven from that helper, not from this
        /// setter.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleComboBoxDefaultDatabase_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleComboBoxDefaultDatabase {
            get {
                return cboDatabases.Visible;
            }
            set {
                if (cboDatabases.Visible != value) {
                    cboDatabases.Visible = value;
                    VisibleDefaultDatabase();
                }
            }
        }

        /// <summary>
        /// Same arrangement for cboLanguages and VisibleDefaultLanguage.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorVisible_VisibleComboBoxDefaultLanguage_SUMMARY")]
        [Category("SqlLoginEditor - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleComboBoxDefaultLanguage {
            get {
                return cboLanguages.Visible;
            }
            set {
                if (cboLanguages.Visible != value) {
                    cboLanguages.Visible = value;
                    VisibleDefaultLanguage();
                }
            }
        }

        #endregion

        #region ISqlLoginEditorLanguage

        /// <summary>
        /// Looks up the node by the key nodeGeneral in the tree's top-level Nodes collection only;
        /// nested nodes are not searched. The string indexer of TreeNodeCollection returns null
        /// when no node has that key. The node must therefore exist before either accessor runs, or
        /// a NullReferenceException follows.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_TreeNodeGeneralText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Ogólne")]
        public string TreeNodeGeneralText {
            get {
                return tvSettings.Nodes["nodeGeneral"].Text;
            }
            set {
                if (tvSettings.Nodes["nodeGeneral"].Text != value) {
                    tvSettings.Nodes["nodeGeneral"].Text = value;
                }
                // Runs even when the text did not change, because lblTitle mirrors the selected
                // node. If nodeGeneral is selected, renaming it updates the title at once. If
                // another node is selected, lblTitle is just rewritten with that node's unchanged
                // text. With no selection the title is left alone.
                if (tvSettings.SelectedNode != null) {
                    lblTitle.Text = tvSettings.SelectedNode.Text;
                }
            }
        }

        /// <summary>
        /// Uses the same key-based lookup, with the key nodeServerRoles. The same text is also
        /// written to nameDataGridViewTextBoxColumn's header, so the node and the grid column carry
        /// one caption. The getter reads only the node, so a header changed elsewhere is not
        /// reflected here.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_TreeNodeServerRolesText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Role serwera")]
        public string TreeNodeServerRolesText {
            get {
                return tvSettings.Nodes["nodeServerRoles"].Text;
            }
            set {
                if (tvSettings.Nodes["nodeServerRoles"].Text != value) {
                    tvSettings.Nodes["nodeServerRoles"].Text = value;
                }
                // This has its own guard, so the header is updated even when the node already held
                // the new text.
                if (nameDataGridViewTextBoxColumn.HeaderText != value) {
                    nameDataGridViewTextBoxColumn.HeaderText = value;
                }
                // Refreshes the title after both writes, so a selected server-roles node shows the
                // new caption immediately.
                if (tvSettings.SelectedNode != null) {
                    lblTitle.Text = tvSettings.SelectedNode.Text;
                }
            }
        }

        /// <summary>
        /// Uses the key nodeUserMapping and has the same precondition as TreeNodeGeneralText: the
        /// node must exist at top level. The title refresh runs unconditionally, as in the other
        /// node setters.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_TreeNodeUserMappingText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Mapowanie użytkownika")]
        public string TreeNodeUserMappingText {
            get {
                return tvSettings.Nodes["nodeUserMapping"].Text;
            }
            set {
                if (tvSettings.Nodes["nodeUserMapping"].Text != value) {
                    tvSettings.Nodes["nodeUserMapping"].Text = value;
                }
                if (tvSettings.SelectedNode != null) {
                    lblTitle.Text = tvSettings.SelectedNode.Text;
                }
            }
        }

        /// <summary>
        /// Backed by _btnScriptText, not tsbScript.Text, because tsbScript shows one of two
        /// captions: this one while pnlScript is not in front, and
        /// ToolStripButtonScriptReturnModeText while it is. The getter therefore returns the stored
        /// caption even when the button currently shows the other one.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_ToolStripButtonScriptText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Skrypt")]
        public string ToolStripButtonScriptText {
            get {
                return _btnScriptText;
            }
            set {
                if (_btnScriptText != value) {
                    _btnScriptText = value;
                    // For example, with pnlScript in front, setting this to "Script" only updates
                    // _btnScriptText. The button keeps showing the return-mode caption, because
                    // this setter does not touch it in that state.
                    if (!IsFrontedPanel(pnlScript)) {
                        tsbScript.Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart of ToolStripButtonScriptText for the other state. It is stored in
        /// _btnScriptSettingsText and copied to tsbScript only while IsFrontedPanel(pnlScript) is
        /// true.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_ToolStripButtonScriptReturnModeText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Ustawienia")]
        public string ToolStripButtonScriptReturnModeText {
            get {
                return _btnScriptSettingsText;
            }
            set {
                if (_btnScriptSettingsText != value) {
                    _btnScriptSettingsText = value;
                    // The condition is the inverse of the one in ToolStripButtonScriptText, so
                    // each setter writes the button only when its own caption is the one on
                    // display.
                    if (IsFrontedPanel(pnlScript)) {
                        tsbScript.Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the script button, tsbHelp has a single caption, so its Text property serves as
        /// the store and no backing field is needed.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_ToolStripButtonHelpText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Pomoc")]
        public string ToolStripButtonHelpText {
            get {
                return tsbHelp.Text;
            }
            set {
                if (tsbHelp.Text != value) {
                    tsbHelp.Text = value;
                }
            }
        }

        /// <summary>
        /// An ampersand in Windows Forms text marks the access key. The default "&amp;Nazwa loginu"
        /// underlines N, and Alt+N moves focus to the control after the label in tab order. A
        /// literal ampersand must be written as "&amp;&amp;".
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_LabelLoginNameText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Nazwa loginu")]
        public string LabelLoginNameText {
            get {
                return lblLoginName.Text;
            }
            set {
                if (lblLoginName.Text != value) {
                    lblLoginName.Text = value;
                }
            }
        }

        /// <summary>
        /// Sets only the caption. The same checkbox's visibility is handled separately by
        /// VisibleCheckBoxPermissionToConnetToDatabase.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_CheckBoxPermissionToConnetToDatabase_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Pozwolenie na połączenie z silnikiem bazy danych")]
        public string CheckBoxPermissionToConnetToDatabase {
            get {
                return chkPermissionToConnetToDatabase.Text;
            }
            set {
                if (chkPermissionToConnetToDatabase.Text != value) {
                    chkPermissionToConnetToDatabase.Text = value;
                }
            }
        }

        /// <summary>
        /// The default places the access key after the first two letters, "Lo&amp;gin", so G is
        /// underlined and Alt+G toggles the box.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_CheckBoxLoginEnabled_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Lo&gin jest włączony")]
        public string CheckBoxLoginEnabled {
            get {
                return chkLoginEnabled.Text;
            }
            set {
                if (chkLoginEnabled.Text != value) {
                    chkLoginEnabled.Text = value;
                }
            }
        }

        /// <summary>
        /// Sets the caption of chkLoginLockedOut. Its visibility is handled by
        /// VisibleCheckBoxLoginLockedOut, which also reruns VisibleSeparatorStatus.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_CheckBoxLoginLockedOut_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Login jest zablokowany")]
        public string CheckBoxLoginLockedOut {
            get {
                return chkLoginLockedOut.Text;
            }
            set {
                if (chkLoginLockedOut.Text != value) {
                    chkLoginLockedOut.Text = value;
                }
            }
        }

        /// <summary>
        /// Sets the Windows-authentication radio caption. The default "&amp;Windows" access key is
        /// W.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_RadioButtonWindowsAuthenticationText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Autoryzacja &Windows")]
        public string RadioButtonWindowsAuthenticationText {
            get {
                return rdoWindowsAuthentication.Text;
            }
            set {
                if (rdoWindowsAuthentication.Text != value) {
                    rdoWindowsAuthentication.Text = value;
                }
            }
        }

        /// <summary>
        /// Sets the SQL-authentication radio caption. Its default access key is S, distinct from W
        /// on the Windows option, so both choices stay reachable by keyboard.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_RadioButtonSqlAuthenticationText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Autoryzacja &SQL Server")]
        public string RadioButtonSqlAuthenticationText {
            get {
                return rdoSqlAuthentication.Text;
            }
            set {
                if (rdoSqlAuthentication.Text != value) {
                    rdoSqlAuthentication.Text = value;
                }
            }
        }

        /// <summary>
        /// Label caption for the password field. The default's H access key moves focus to the
        /// control after the label.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_LabelPasswordText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Hasło")]
        public string LabelPasswordText {
            get {
                return lblPassword.Text;
            }
            set {
                if (lblPassword.Text != value) {
                    lblPassword.Text = value;
                }
            }
        }

        /// <summary>
        /// Label caption for the confirmation field. Its default access key P differs from the
        /// password label's H.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_LabelConfirmPasswordText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Potwierdź hasło")]
        public string LabelConfirmPasswordText {
            get {
                return lblConfirmPassword.Text;
            }
            set {
                if (lblConfirmPassword.Text != value) {
                    lblConfirmPassword.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of chkOldPassword. This group has no matching visibility property for this
        /// checkbox.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_CheckBoxOldPasswordText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Sta&re hasło")]
        public string CheckBoxOldPasswordText {
            get {
                return chkOldPassword.Text;
            }
            set {
                if (chkOldPassword.Text != value) {
                    chkOldPassword.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of the password-policy checkbox. The default underlines z.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_CheckBoxEnforcePasswordPolicyText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Egzekwuj &zasady haseł")]
        public string CheckBoxEnforcePasswordPolicyText {
            get {
                return chkEnforcePasswordPolicy.Text;
            }
            set {
                if (chkEnforcePasswordPolicy.Text != value) {
                    chkEnforcePasswordPolicy.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of the expiration checkbox. Its visibility is paired with
        /// VisibleCheckBoxEnforcePasswordExpiration.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_CheckBoxEnforcePasswordExpirationText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Egzekwuj ważność hasła")]
        public string CheckBoxEnforcePasswordExpirationText {
            get {
                return chkEnforcePasswordExpiration.Text;
            }
            set {
                if (chkEnforcePasswordExpiration.Text != value) {
                    chkEnforcePasswordExpiration.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of the must-change-password checkbox. The default access key U is on the first
        /// letter.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_CheckBoxUserMustChangePasswordText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Użytkownik musi zmienić hasło przy następnym logowaniu")]
        public string CheckBoxUserMustChangePasswordText {
            get {
                return chkUserMustChangePassword.Text;
            }
            set {
                if (chkUserMustChangePassword.Text != value) {
                    chkUserMustChangePassword.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of the certificate radio button. The default's access key is c.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_RadioButtonMappedToCertificateText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Mapowany na &certyfikat")]
        public string RadioButtonMappedToCertificateText {
            get {
                return rdoMappedToCertificate.Text;
            }
            set {
                if (rdoMappedToCertificate.Text != value) {
                    rdoMappedToCertificate.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of the asymmetric-key radio button. The default's access key is a.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_RadioButtonMappedToAsymmetricKeyText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Mapowany na klucz &asymetryczny")]
        public string RadioButtonMappedToAsymmetricKeyText {
            get {
                return rdoMappedToAsymmetricKey.Text;
            }
            set {
                if (rdoMappedToAsymmetricKey.Text != value) {
                    rdoMappedToAsymmetricKey.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of the WITH credential checkbox. The default underlines M; the ADD counterpart's
        /// default carries no access key.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_CheckBoxMapToCredentialWithText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Mapuj na poświadczenie (WITH)")]
        public string CheckBoxMapToCredentialWithText {
            get {
                return chkMapToCredentialWith.Text;
            }
            set {
                if (chkMapToCredentialWith.Text != value) {
                    chkMapToCredentialWith.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of the ADD credential checkbox. Its visibility is controlled by
        /// VisibleCheckBoxMapToCredentialAdd.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_CheckBoxMapToCredentialAddText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Mapuj na poświadczenie (ADD)")]
        public string CheckBoxMapToCredentialAddText {
            get {
                return chkMapToCredentialAdd.Text;
            }
            set {
                if (chkMapToCredentialAdd.Text != value) {
                    chkMapToCredentialAdd.Text = value;
                }
            }
        }

        /// <summary>
        /// Label caption for the default-database combo box. The default underlines b.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_LabelDefaultDatabaseText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Domyślna &baza danych")]
        public string LabelDefaultDatabaseText {
            get {
                return lblDefaultDatabase.Text;
            }
            set {
                if (lblDefaultDatabase.Text != value) {
                    lblDefaultDatabase.Text = value;
                }
            }
        }

        /// <summary>
        /// Label caption for the default-language combo box. The default underlines j.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_LabelDefaultLanguageText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Domyślny &język")]
        public string LabelDefaultLanguageText {
            get {
                return lblDefaultLanguage.Text;
            }
            set {
                if (lblDefaultLanguage.Text != value) {
                    lblDefaultLanguage.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of btnOK. The default "&amp;OK" makes Alt+O activate the button.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_ButtonOKText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&OK")]
        public string ButtonOKText {
            get {
                return btnOK.Text;
            }
            set {
                if (btnOK.Text != value) {
                    btnOK.Text = value;
                }
            }
        }

        /// <summary>
        /// Caption of btnCancel. The default underlines A.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_ButtonCancelText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("&Anuluj")]
        public string ButtonCancelText {
            get {
                return btnCancel.Text;
            }
            set {
                if (btnCancel.Text != value) {
                    btnCancel.Text = value;
                }
            }
        }

        /// <summary>
        /// The three user-mapping properties write DataGridViewColumn.HeaderText directly on their
        /// columns, so the getter always returns what the grid shows. The guard skips assigning
        /// identical text.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_UserMappingDatabaseHeaderText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Baza danych")]
        public string UserMappingDatabaseHeaderText {
            get {
                return userMappingDatabase.HeaderText;
            }
            set {
                if (userMappingDatabase.HeaderText != value) {
                    userMappingDatabase.HeaderText = value;
                }
            }
        }

        /// <summary>
        /// Header of the user column in the user-mapping grid. Unlike the server-roles header, it
        /// is not shared with any tree node.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_UserMappingUserHeaderText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Użytkownik")]
        public string UserMappingUserHeaderText {
            get {
                return userMappingUser.HeaderText;
            }
            set {
                if (userMappingUser.HeaderText != value) {
                    userMappingUser.HeaderText = value;
                }
            }
        }

        /// <summary>
        /// Header of the default-schema column. It is stored only on the column itself, with no
        /// backing field.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ISqlLoginEditorLanguage_UserMappingDefaultSchemaHeaderText_SUMMARY")]
        [Category("SqlLoginEditor - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("Domyślny schemat")]
        public string UserMappingDefaultSchemaHeaderText {
            get {
                return userMappingDefaultSchema.HeaderText;
            }
            set {
                if (userMappingDefaultSchema.HeaderText != value) {
                    userMappingDefaultSchema.HeaderText = value;
                }
            }
        }

        #endregion
    }
}
