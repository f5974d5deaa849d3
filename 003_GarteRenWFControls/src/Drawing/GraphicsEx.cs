/*
 * Drawing helpers of the controls: a border whose sides are drawn one by one with rounded corners
 * where two drawn sides meet, and a rectangle filled with a three-colour gradient.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarteRen.WF.Controls.Drawing
{
    internal static class GraphicsEx
    {
        /// <summary>
        /// Draws the chosen sides of rect with pen, inside rect. A corner is rounded with its radius
        /// of cornerRadius only where both of its sides are drawn; the radius is limited to half of
        /// the shorter side.
        /// </summary>
        internal static void DrawRoundedBorder(this Graphics g, Pen pen, Rectangle rect, CornerRadius cornerRadius,
            bool left, bool top, bool right, bool bottom)
        {
            // The pen is centred on the line, so the lines are moved inwards by half its width:
            // a 1-pixel pen on (0,0,100,50) draws from x=0 to x=99 and from y=0 to y=49.
            float half = (pen.Width - 1f) / 2f;
            float x1 = rect.Left + half;
            float y1 = rect.Top + half;
            float x2 = rect.Right - 1 - half;
            float y2 = rect.Bottom - 1 - half;

            if (x2 < x1 || y2 < y1)
            {
                return;
            }

            float max = Math.Min(x2 - x1, y2 - y1) / 2f;
            float topLeft = left && top ? Math.Min(cornerRadius.TopLeft, max) : 0;
            float topRight = top && right ? Math.Min(cornerRadius.TopRight, max) : 0;
            float bottomRight = right && bottom ? Math.Min(cornerRadius.BottomRight, max) : 0;
            float bottomLeft = bottom && left ? Math.Min(cornerRadius.BottomLeft, max) : 0;

            using (GraphicsPath path = new GraphicsPath())
            {
                if (top)
                {
                    path.StartFigure();
                    path.AddLine(x1 + topLeft, y1, x2 - topRight, y1);
                }
                if (topRight > 0)
                {
                    path.StartFigure();
                    path.AddArc(x2 - 2 * topRight, y1, 2 * topRight, 2 * topRight, 270, 90);
                }
                if (right)
                {
                    path.StartFigure();
                    path.AddLine(x2, y1 + topRight, x2, y2 - bottomRight);
                }
                if (bottomRight > 0)
                {
                    path.StartFigure();
                    path.AddArc(x2 - 2 * bottomRight, y2 - 2 * bottomRight, 2 * bottomRight, 2 * bottomRight, 0, 90);
                }
                if (bottom)
                {
                    path.StartFigure();
                    path.AddLine(x2 - bottomRight, y2, x1 + bottomLeft, y2);
                }
                if (bottomLeft > 0)
                {
                    path.StartFigure();
                    path.AddArc(x1, y2 - 2 * bottomLeft, 2 * bottomLeft, 2 * bottomLeft, 90, 90);
                }
                if (left)
                {
                    path.StartFigure();
                    path.AddLine(x1, y2 - bottomLeft, x1, y1 + topLeft);
                }
                if (topLeft > 0)
                {
                    path.StartFigure();
                    path.AddArc(x1, y1, 2 * topLeft, 2 * topLeft, 180, 90);
                }

                if (path.PointCount > 0)
                {
                    g.DrawPath(pen, path);
                }
            }
        }

        /// <summary>
        /// Fills rect with a gradient in the direction of fillDirection. With doubleGradient the
        /// fill runs from beginColor to middleColor over the first beginOffset pixels, stays
        /// middleColor, and runs to endColor over the last endOffset pixels (a 35-pixel header
        /// with offsets 12 and 12 has an 11-pixel middle band); without it one gradient runs from
        /// beginColor through middleColor, at the centre, to endColor. reverse swaps the ends.
        /// </summary>
        internal static void FillRectangleDoubleGradient(this Graphics g, Color beginColor, Color middleColor, Color endColor,
            Rectangle rect, int beginOffset, int endOffset, LinearGradientMode fillDirection, bool doubleGradient, bool reverse)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            if (reverse)
            {
                Color color = beginColor;
                beginColor = endColor;
                endColor = color;
            }

            float length = fillDirection == LinearGradientMode.Horizontal ? rect.Width : rect.Height;
            ColorBlend blend = new ColorBlend();

            if (doubleGradient)
            {
                float begin = Math.Min(beginOffset / length, 1f);
                float end = Math.Max(begin, 1f - endOffset / length);
                blend.Colors = new[] { beginColor, middleColor, middleColor, endColor };
                blend.Positions = new[] { 0f, begin, end, 1f };
            }
            else
            {
                blend.Colors = new[] { beginColor, middleColor, endColor };
                blend.Positions = new[] { 0f, 0.5f, 1f };
            }

            // The brush rectangle is one pixel larger, so the last row or column gets endColor
            // instead of wrapping round to beginColor.
            Rectangle brushRect = new Rectangle(rect.X, rect.Y, rect.Width + 1, rect.Height + 1);
            using (LinearGradientBrush brush = new LinearGradientBrush(brushRect, beginColor, endColor, fillDirection))
            {
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, rect);
            }
        }
    }
}
