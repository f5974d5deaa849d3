/*
 * Declares read-only string properties for the captions, tooltips and combo-box entries of a SQL
 * connection dialog, so the wording comes from whichever object implements it rather than from the
 * controls. Having no setters, the texts are fixed by the implementer. Through its base interface
 * the same object must also supply the dialog's message texts.
 */
#region using


#endregion using

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Inheriting the message interface means one object provides both the control captions and the
    /// message texts.
    /// </summary>
    public interface ISqlConnectionDialogLanguage : ISqlConnectionDialogLanguageMessages
    {
        string ButtonHelpText { get; }
        string ButtonCancelText { get; }
        string ButtonConnectionTestText { get; }
        string ButtonConnectText { get; }
        string LabelProfileText { get; }
        string ToolStripButtonCancelSaveProfileToolTipText { get; }
        string ToolStripButtonAddProfileToolTipText { get; }
        string ToolStripButtonSaveProfileToolTipText { get; }
        string ToolStripButtonRemoveProfileToolTipText { get; }
        string TabPageLoginDataText { get; }
        string LabelServerNameText { get; }
        string LabelDatabaseNameText { get; }
        string RadioButtonUseWindowsAuthenticationText { get; }
        string RadioButtonUseSqlAuthenticationText { get; }
        string LabelLoginText { get; }
        string LabelPasswordText { get; }
        string CheckBoxRememberPasswordText { get; }
        string TabPageConnectionOptionsText { get; }
        string LabelNetworkProtocolText { get; }
        string LabelNetworkPacketSizeText { get; }
        string LabelBytesText { get; }
        string LabelConnectionTimeoutText { get; }
        string LabelSecondsText { get; }
        string LabelExecutionTimeoutText { get; }
        string CheckBoxEncryptConnectionText { get; }
        string ButtonRestoreDefaultText { get; }
        /// <summary>
        /// The four ComboBoxItem texts are entries placed inside combo-box lists, not labels beside
        /// them.
        /// </summary>
        string ComboBoxItemSearchServerText { get; }
        string ComboBoxItemDefaultDatabaseText { get; }
        string ComboBoxItemSearchDatabaseText { get; }
        string ComboBoxItemDefaultProtocolText { get; }
        string TabPageAdditionalConnectionOptionsText { get; }
        string LabelTitleAdditionalConnectionOptionsText { get; }
        string TabPageChangePasswordText { get; }
        /// <summary>
        /// These are two alternative titles for the change-password page; the code using this
        /// interface picks which one is shown.
        /// </summary>
        string LabelTitleChangePasswordDefaultText { get; }
        string LabelTitleChangePasswordExpiredText { get; }
        string LabelNewPasswordText { get; }
        string LabelConfirmPasswordText { get; }
        string ButtonConfirmText { get; }
    }
}
