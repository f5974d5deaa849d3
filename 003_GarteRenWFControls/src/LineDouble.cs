/*
 * A separator of two parallel lines, the first in the border colour of the scheme and the second
 * in white under (or right of) it, so that it looks engraved. It lies along the longer side of the
 * control and is centred across the shorter one; its background is transparent on a form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarteRen.WF.Controls.Drawing;
using GarteRen.WF.Controls.Windows.Forms;

namespace GarteRen.WF.Controls
{
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class LineDouble : UserControlBase
    {
        private const DashStyle DEFAULT_LINE_STYLE = DashStyle.Solid;

        private readonly LineBase _firstLine;
        private readonly LineBase _secondLine;

        public LineDouble()
        {
            _firstLine = new LineBase(DEFAULT_LINE_STYLE, VisualStyle.GetBorderColor(DEFAULT_SCHEME, Color.Empty), 1);
            _secondLine = new LineBase(DEFAULT_LINE_STYLE, VisualStyle.COLOR_WHITE, 1);
            _firstLine.Changed += Line_Changed;
            _secondLine.Changed += Line_Changed;

            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Properties

        [Description("The dash style of the first line.")]
        [Category("Appearance")]
        [DefaultValue(DEFAULT_LINE_STYLE)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public DashStyle StyleFirstLine
        {
            get { return _firstLine.Style; }
            set { _firstLine.Style = value; }
        }

        [Description("The dash style of the second line.")]
        [Category("Appearance")]
        [DefaultValue(DEFAULT_LINE_STYLE)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public DashStyle StyleSecondLine
        {
            get { return _secondLine.Style; }
            set { _secondLine.Style = value; }
        }

        protected override Size DefaultSize
        {
            get { return new Size(200, 2); }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gives the first line the border colour of the scheme.
        /// </summary>
        protected override void RefreshAppearanceOther()
        {
            if (Scheme != Schemes.Neutral)
            {
                _firstLine.Color = VisualStyle.GetBorderColor(Scheme, _firstLine.Color);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            bool horizontal = Width >= Height;
            int across = horizontal ? Height : Width;
            // Both lines together are centred across the control: two 1-pixel lines in a control
            // 6 pixels high lie on the rows 2 and 3.
            int position = Math.Max(0, (across - _firstLine.Thickness - _secondLine.Thickness) / 2);

            DrawLine(e.Graphics, _firstLine, horizontal, position);
            DrawLine(e.Graphics, _secondLine, horizontal, position + _firstLine.Thickness);
        }

        #endregion

        #region Helpers

        private void DrawLine(Graphics g, LineBase line, bool horizontal, int position)
        {
            if (line.Thickness < 1)
            {
                return;
            }

            using (Pen pen = new Pen(line.Color, line.Thickness))
            {
                pen.DashStyle = line.Style;
                // A pen is centred on its line, so a line of thickness t starting at position p
                // is drawn along p + t / 2.
                float middle = position + line.Thickness / 2f - 0.5f;

                if (horizontal)
                {
                    g.DrawLine(pen, 0, middle, Width, middle);
                }
                else
                {
                    g.DrawLine(pen, middle, 0, middle, Height);
                }
            }
        }

        private void Line_Changed(object sender, EventArgs e)
        {
            Invalidate();
        }

        #endregion
    }
}
