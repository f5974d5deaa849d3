/*
 * Declares settable flags that show or hide parts of the connection dialog, grouped as the main
 * buttons, the profile panel and its buttons, the login-data controls and the option tabs.
 */
#region using


#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlConnectionDialogVisible
    {
        bool VisibleHeader { get; set; }
        bool VisibleButtonHelp { get; set; }
        bool VisibleButtonCancel { get; set; }
        bool VisibleButtonConnectionTest { get; set; }
        bool VisibleButtonConnect { get; set; }

        bool VisibleProfilePanel { get; set; }
        bool VisibleButtonAddProfile { get; set; }
        bool VisibleButtonSaveProfile { get; set; }
        bool VisibleButtonRemoveProfile { get; set; }

        bool VisibleCheckBoxSavePassword { get; set; }
        bool VisibleSearchServer { get; set; }
        bool VisibleDefaultDatabase { get; set; }
        bool VisibleSearchDatabase { get; set; }

        bool VisibleTabPageConnectionOptions { get; set; }
        bool VisibleTabPageAdditionalConnectionOptions { get; set; }
        bool VisibleTabPageChangePassword { get; set; }

        /// <summary>
        /// These two Auto flags switch automatic behaviour on or off instead of naming a single
        /// element to show or hide.
        /// </summary>
        bool AutoHideLoginAndPassword { get; set; }
        bool AutoShowAnimatedImageProgress { get; set; }
    }
}
