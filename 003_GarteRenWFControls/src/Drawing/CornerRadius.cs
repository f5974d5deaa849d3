using System;
using System.ComponentModel;

namespace GarteRen.WF.Controls.Drawing
{
    /// <summary>
    /// The radii of the four corners of a border, in pixels; 0 draws a square corner.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public struct CornerRadius
    {
        /// <summary>
        /// All four corners square.
        /// </summary>
        public static CornerRadius Empty
        {
            get { return new CornerRadius(); }
        }

        public CornerRadius(int all)
            : this(all, all, all, all)
        {
        }

        public CornerRadius(int topLeft, int topRight, int bottomRight, int bottomLeft)
            : this()
        {
            TopLeft = topLeft;
            TopRight = topRight;
            BottomRight = bottomRight;
            BottomLeft = bottomLeft;
        }

        [RefreshProperties(RefreshProperties.All)]
        public int TopLeft { get; set; }

        [RefreshProperties(RefreshProperties.All)]
        public int TopRight { get; set; }

        [RefreshProperties(RefreshProperties.All)]
        public int BottomRight { get; set; }

        [RefreshProperties(RefreshProperties.All)]
        public int BottomLeft { get; set; }

        public static bool operator ==(CornerRadius r1, CornerRadius r2)
        {
            return r1.TopLeft == r2.TopLeft && r1.TopRight == r2.TopRight
                && r1.BottomRight == r2.BottomRight && r1.BottomLeft == r2.BottomLeft;
        }

        public static bool operator !=(CornerRadius r1, CornerRadius r2)
        {
            return !(r1 == r2);
        }

        public override bool Equals(object obj)
        {
            return obj is CornerRadius && (CornerRadius)obj == this;
        }

        public override int GetHashCode()
        {
            return TopLeft ^ (TopRight << 8) ^ (BottomRight << 16) ^ (BottomLeft << 24);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", TopLeft, TopRight, BottomRight, BottomLeft);
        }
    }
}
