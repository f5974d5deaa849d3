/*
 * Adds to ISqlConnectionDialogProfile the images for help, adding, saving, removing and
 * cancel-saving a profile and for the connection animation, the sortable list of profiles, the
 * selected profile and the selected tab.
 */
#region using

using System.Drawing;
using GarteRen.WF.Controls.Collections.Generic;

#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlConnectionDialog : ISqlConnectionDialogProfile
    {
        Image HelpImage { get; set; }
        Image AddProfileImage { get; set; }
        Image SaveProfileImage { get; set; }
        Image RemoveProfileImage { get; set; }
        Image CancelSaveProfileImage { get; set; }
        Image AnimateConnectionImage { get; set; }

        SortableBindingList<SqlConnectionDialogProfile> Profiles { get; set; }
        SqlConnectionDialogProfile SelectedProfile { get; set; }
        SelectedTabs SelectedTab { get; set; }
    }
}
