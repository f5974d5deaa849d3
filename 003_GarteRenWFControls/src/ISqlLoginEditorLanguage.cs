/*
 * Declares the read-only texts of the login editor: tree-node captions for its pages, tool-strip
 * buttons, general login settings, authentication and password options, OK and Cancel buttons, and
 * the user-mapping grid column headers. Through its base interfaces an implementer also supplies
 * the message strings and the script editor texts.
 */
#region using


#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlLoginEditorLanguage : ISqlLoginEditorLanguageMessages, ISqlScriptEditorLanguage
    {
        string TreeNodeGeneralText { get; }
        string TreeNodeServerRolesText { get; }
        string TreeNodeUserMappingText { get; }

        string ToolStripButtonScriptText { get; }
        string ToolStripButtonScriptReturnModeText { get; }
        string ToolStripButtonHelpText { get; }

        string LabelLoginNameText { get; }
        /// <summary>
        /// Unlike the surrounding members, these three checkbox captions carry no Text suffix;
        /// implementers must use the names exactly as declared.
        /// </summary>
        string CheckBoxPermissionToConnetToDatabase { get; }
        string CheckBoxLoginEnabled { get; }
        string CheckBoxLoginLockedOut { get; }

        string RadioButtonWindowsAuthenticationText { get; }
        string RadioButtonSqlAuthenticationText { get; }
        string LabelPasswordText { get; }
        string LabelConfirmPasswordText { get; }
        string CheckBoxOldPasswordText { get; }
        string CheckBoxEnforcePasswordPolicyText { get; }
        string CheckBoxEnforcePasswordExpirationText { get; }
        string CheckBoxUserMustChangePasswordText { get; }
        string RadioButtonMappedToCertificateText { get; }
        string RadioButtonMappedToAsymmetricKeyText { get; }
        string CheckBoxMapToCredentialWithText { get; }
        string CheckBoxMapToCredentialAddText { get; }
        string LabelDefaultDatabaseText { get; }
        string LabelDefaultLanguageText { get; }
        string ButtonOKText { get; }
        string ButtonCancelText { get; }
        /// <summary>
        /// The four UserMapping members are column header captions rather than control texts.
        /// </summary>
        string UserMappingDatabaseHeaderText { get; }
        string UserMappingUserHeaderText { get; }
        string UserMappingDefaultSchemaHeaderText { get; }
        string UserMappingDatabaseRoleHeaderText { get; }
    }
}
