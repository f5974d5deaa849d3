/*
 * Declares the read-only texts of the dialog's confirmation prompts and error messages: profile
 * handling, empty required fields, mismatched new passwords, and profiles the user may not modify
 * or delete.
 */
#region using


#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlConnectionDialogLanguageMessages
    {
        string MsgDoYouWantDeleteProfile { get; }
        string MsgEnterProfileName { get; }
        string MsgProfileAlreadyExists { get; }
        string MsgCredentialsChanged { get; }
        string MsgServerNameCannotEmpty { get; }
        string MsgLoginCannotEmpty { get; }
        string MsgNewPasswordCannotEmpty { get; }
        string MsgNewPasswordsNotMatch { get; }
        string MsgCanNotModifyProfile { get; }
        string MsgCanNotDeleteProfile { get; }
    }
}
