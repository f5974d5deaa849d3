/*
 * Read-only message texts: missing login, password or credential name, mismatched passwords, equal
 * credential names, and account unlocking.
 */
#region using


#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlLoginEditorLanguageMessages
    {
        string MsgEnterLoginName { get; }
        string MsgEnterPassword { get; }
        string MsgPasswordsNotMatch { get; }
        string MsgEnterCredentialName { get; }
        string MsgCredentialsNamesCannotByTheSame { get; }
        string MsgUnlockingAccountPassword { get; }
    }
}
