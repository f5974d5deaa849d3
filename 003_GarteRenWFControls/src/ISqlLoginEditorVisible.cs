/*
 * Flags that show or hide parts of a SQL login editor: the script, help and login search buttons;
 * the connect permission, enabled and locked-out boxes; the password policy, expiration and
 * must-change boxes; the certificate, asymmetric key and credential mappings; and the default
 * database and language lists.
 */
#region using


#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlLoginEditorVisible
    {
        bool VisibleButtonScript { get; set; }
        bool VisibleButtonHelp { get; set; }
        bool VisibleButtonSearchLogin { get; set; }

        bool VisibleCheckBoxPermissionToConnetToDatabase { get; set; }
        bool VisibleCheckBoxLoginEnabled { get; set; }
        bool VisibleCheckBoxLoginLockedOut { get; set; }

        bool VisibleCheckBoxEnforcePasswordPolicy { get; set; }
        bool VisibleCheckBoxEnforcePasswordExpiration { get; set; }
        bool VisibleCheckBoxUserMustChangePassword { get; set; }

        bool VisibleRadioButtonMappedToCertificate { get; set; }
        bool VisibleRadioButtonMappedToAsymmetricKey { get; set; }
        bool VisibleCheckBoxMapToCredentialWith { get; set; }
        bool VisibleCheckBoxMapToCredentialAdd { get; set; }

        bool VisibleComboBoxDefaultDatabase { get; set; }
        bool VisibleComboBoxDefaultLanguage { get; set; }
    }
}
