using System.Windows.Forms;

namespace GarteRen.WF.Controls.Windows.Forms
{
    /// <summary>
    /// Finding the items of a combo box by the text it shows for them.
    /// </summary>
    internal static class ComboBoxEx
    {
        /// <summary>
        /// The index of the first item shown as text (whatever the case), or -1.
        /// </summary>
        internal static int FindIndex(ComboBox comboBox, string text)
        {
            if (text == null)
            {
                return -1;
            }

            for (int index = 0; index < comboBox.Items.Count; index++)
            {
                if (string.Equals(comboBox.GetItemText(comboBox.Items[index]), text, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// The first item shown as text (whatever the case), or null.
        /// </summary>
        internal static object FindItem(ComboBox comboBox, string text)
        {
            int index = FindIndex(comboBox, text);
            return index < 0 ? null : comboBox.Items[index];
        }
    }
}
