using System.Reflection;
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Helpers for ListViewGroup.
    /// </summary>
    internal static class ListViewGroupEx
    {
        private static readonly PropertyInfo _id = typeof(ListViewGroup).GetProperty("ID", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// The identifier under which Windows Forms inserts the group into the native control
        /// (LVGROUP.iGroupId); Windows Forms keeps it internal.
        /// </summary>
        internal static int GetId(ListViewGroup group)
        {
            return (int)_id.GetValue(group, null);
        }
    }
}
