/*
 * Sets the horizontal and vertical alignment of a StringFormat from a content alignment.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Drawing
{
    /// <summary>
    /// Both internal overloads end in the private SetAlignment, which takes the horizontal
    /// alignment from the column of a ContentAlignment and the vertical alignment from its row.
    /// </summary>
    internal static class StringFormatEx
    {
        /// <summary>
        /// Aligns the text as a DataGridView cell style does; NotSet leaves the format unchanged.
        /// </summary>
        internal static void SetAlignment(this StringFormat format, DataGridViewContentAlignment alignment)
        {
            // The two alignment enums are separate types, so each case passes on the
            // ContentAlignment member of the same name; a value with no case writes nothing to the
            // format.
            switch (alignment)
            {
                case DataGridViewContentAlignment.TopLeft: SetAlignment(format, ContentAlignment.TopLeft); break;
                case DataGridViewContentAlignment.TopCenter: SetAlignment(format, ContentAlignment.TopCenter); break;
                case DataGridViewContentAlignment.TopRight: SetAlignment(format, ContentAlignment.TopRight); break;
                case DataGridViewContentAlignment.MiddleLeft: SetAlignment(format, ContentAlignment.MiddleLeft); break;
                case DataGridViewContentAlignment.MiddleCenter: SetAlignment(format, ContentAlignment.MiddleCenter); break;
                case DataGridViewContentAlignment.MiddleRight: SetAlignment(format, ContentAlignment.MiddleRight); break;
                case DataGridViewContentAlignment.BottomLeft: SetAlignment(format, ContentAlignment.BottomLeft); break;
                case DataGridViewContentAlignment.BottomCenter: SetAlignment(format, ContentAlignment.BottomCenter); break;
                case DataGridViewContentAlignment.BottomRight: SetAlignment(format, ContentAlignment.BottomRight); break;
            }
        }

        /// <summary>
        /// Aligns the text as a label with TextAlign and, without wordWrap, keeps it on one line
        /// ending in an ellipsis.
        /// </summary>
        internal static void SetAlignment(this StringFormat format, ContentAlignment alignment, bool wordWrap)
        {
            // Alignment is set first, so the no-wrap settings below are added on top of it and are
            // never overwritten by it.
            SetAlignment(format, alignment);
            if (!wordWrap)
            {
                // The |= adds NoWrap to any flags the caller already set on the format, instead of
                // replacing them.
                format.FormatFlags |= StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
            }
        }

        /// <summary>
        /// This overload has no this parameter, so the two public overloads call it directly rather
        /// than as an extension method.
        /// </summary>
        private static void SetAlignment(StringFormat format, ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    break;
                // The default case catches TopRight, MiddleRight and BottomRight, and also any
                // value that is not a named member, which gets Far as well.
                default:
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            // This second switch reads the row. For example, BottomCenter gives Center in the
            // first switch and Far here.
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    break;
                // The default case covers the Bottom row and any unnamed value, giving Far.
                default:
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }
        }
    }
}
