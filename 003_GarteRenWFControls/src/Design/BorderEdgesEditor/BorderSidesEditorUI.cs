using System.Drawing;
using System.Windows.Forms;
using GarteRen.WF.Controls.Drawing;

namespace GarteRen.WF.Controls.Design.BorderEdgesEditor
{
    /// <summary>
    /// The drop-down of <see cref="BorderSidesEditor"/>: one check box for each side of a border,
    /// and one for the inner vertical line where the border can draw it.
    /// </summary>
    internal class BorderSidesEditorUI : UserControl
    {
        private readonly CheckBox _chkLeft = new CheckBox { Text = "Left", Tag = BorderSides.Left };
        private readonly CheckBox _chkTop = new CheckBox { Text = "Top", Tag = BorderSides.Top };
        private readonly CheckBox _chkRight = new CheckBox { Text = "Right", Tag = BorderSides.Right };
        private readonly CheckBox _chkBottom = new CheckBox { Text = "Bottom", Tag = BorderSides.Bottom };
        private readonly CheckBox _chkMiddleVertical = new CheckBox { Text = "Middle vertical", Tag = BorderSides.MiddleVertical };

        public BorderSidesEditorUI()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                Padding = new Padding(3)
            };
            panel.Controls.AddRange(new Control[] { _chkLeft, _chkTop, _chkRight, _chkBottom, _chkMiddleVertical });
            Controls.Add(panel);
            Size = new Size(130, 140);
        }

        /// <summary>
        /// Gets or sets the sides whose check boxes are checked.
        /// </summary>
        public BorderSides Value
        {
            get
            {
                BorderSides value = BorderSides.None;
                foreach (CheckBox checkBox in CheckBoxes)
                {
                    if (checkBox.Checked && checkBox.Visible)
                    {
                        value |= (BorderSides)checkBox.Tag;
                    }
                }
                return value;
            }
            set
            {
                foreach (CheckBox checkBox in CheckBoxes)
                {
                    checkBox.Checked = (value & (BorderSides)checkBox.Tag) != BorderSides.None;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the inner line can be chosen.
        /// </summary>
        public bool VisibleInnerSitesOptions
        {
            get { return _chkMiddleVertical.Visible; }
            set { _chkMiddleVertical.Visible = value; }
        }

        private CheckBox[] CheckBoxes
        {
            get { return new[] { _chkLeft, _chkTop, _chkRight, _chkBottom, _chkMiddleVertical }; }
        }
    }
}
