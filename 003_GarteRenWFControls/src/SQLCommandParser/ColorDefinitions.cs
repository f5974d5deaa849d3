/*
 * Maps the small sbyte color keys used by the SQL highlighter to a System.Drawing.Color and to the
 * matching RTF color-table entry text. A static constructor fills two dictionaries from the
 * constants below, and GetColor and GetColorRtf look a key up in them. A key outside 1 to 8
 * therefore throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Drawing;

namespace GarteRen.WF.Controls.SQLCommandParser
{
    static class ColorDefinitions
    {
        internal static readonly Color COLOR_KEYWORD = Color.Blue;
        internal static readonly Color COLOR_OPERATOR = Color.Gray;
        internal static readonly Color COLOR_STOR_PROC = Color.Maroon;
        internal static readonly Color COLOR_SYS_FUNC = Color.Magenta;
        internal static readonly Color COLOR_SYS_TABLE = Color.Green;
        internal static readonly Color COLOR_TEXT = Color.Black;
        internal static readonly Color COLOR_STRING = Color.Red;
        internal static readonly Color COLOR_COMMENT = Color.DarkGreen;

        /// <summary>
        /// Each RTF entry spells the red, green and blue values of the Color of the same name in
        /// the form a \colortbl expects. Change both together, or the on-screen and RTF colors will
        /// differ.
        /// </summary>
        internal const string RTF_TABLE_COLOR_KEYWORD = @"\red0\green0\blue255";
        internal const string RTF_TABLE_COLOR_OPERATOR = @"\red128\green128\blue128";
        internal const string RTF_TABLE_COLOR_STOR_PROC = @"\red128\green0\blue0";
        internal const string RTF_TABLE_COLOR_SYS_FUNC = @"\red255\green0\blue255";
        internal const string RTF_TABLE_COLOR_SYS_TABLE = @"\red0\green128\blue0";
        internal const string RTF_TABLE_COLOR_TEXT = @"\red0\green0\blue0";
        internal const string RTF_TABLE_COLOR_STRING = @"\red255\green0\blue0";
        internal const string RTF_TABLE_COLOR_COMMENT = @"\red0\green100\blue0";

        private static readonly Dictionary<sbyte, Color> _colors = new Dictionary<sbyte, Color>();
        private static readonly Dictionary<sbyte, string> _colorsRtf = new Dictionary<sbyte, string>();

        /// <summary>
        /// Keys start at 1 because AddRange(Match) uses 0 as "no color chosen yet". The same
        /// numbers appear as values in the SqlKeys table, so any value there must be one of these
        /// keys, or GetColorRtf throws when the RTF header is built.
        /// </summary>
        internal const sbyte INDEX_COLOR_KEYWORD = 1;
        internal const sbyte INDEX_COLOR_OPERATOR = 2;
        internal const sbyte INDEX_COLOR_STOR_PROC = 3;
        internal const sbyte INDEX_COLOR_SYS_FUNC = 4;
        internal const sbyte INDEX_COLOR_SYS_TABLE = 5;
        internal const sbyte INDEX_COLOR_TEXT = 6;
        internal const sbyte INDEX_COLOR_STRING = 7;
        internal const sbyte INDEX_COLOR_COMMENT = 8;

        /// <summary>
        /// Both dictionaries must hold the same keys. Ranges store only the key, and the RTF header
        /// later turns each used key into its table entry.
        /// </summary>
        static ColorDefinitions()
        {
            _colors.Add(INDEX_COLOR_KEYWORD, COLOR_KEYWORD);
            _colors.Add(INDEX_COLOR_OPERATOR, COLOR_OPERATOR);
            _colors.Add(INDEX_COLOR_STOR_PROC, COLOR_STOR_PROC);
            _colors.Add(INDEX_COLOR_SYS_FUNC, COLOR_SYS_FUNC);
            _colors.Add(INDEX_COLOR_SYS_TABLE, COLOR_SYS_TABLE);
            _colors.Add(INDEX_COLOR_TEXT, COLOR_TEXT);
            _colors.Add(INDEX_COLOR_STRING, COLOR_STRING);
            _colors.Add(INDEX_COLOR_COMMENT, COLOR_COMMENT);

            _colorsRtf.Add(INDEX_COLOR_KEYWORD, RTF_TABLE_COLOR_KEYWORD);
            _colorsRtf.Add(INDEX_COLOR_OPERATOR, RTF_TABLE_COLOR_OPERATOR);
            _colorsRtf.Add(INDEX_COLOR_STOR_PROC, RTF_TABLE_COLOR_STOR_PROC);
            _colorsRtf.Add(INDEX_COLOR_SYS_FUNC, RTF_TABLE_COLOR_SYS_FUNC);
            _colorsRtf.Add(INDEX_COLOR_SYS_TABLE, RTF_TABLE_COLOR_SYS_TABLE);
            _colorsRtf.Add(INDEX_COLOR_TEXT, RTF_TABLE_COLOR_TEXT);
            _colorsRtf.Add(INDEX_COLOR_STRING, RTF_TABLE_COLOR_STRING);
            _colorsRtf.Add(INDEX_COLOR_COMMENT, RTF_TABLE_COLOR_COMMENT);
        }

        public static Color GetColor(sbyte keyColor)
        {
            return _colors[keyColor];
        }

        /// <summary>
        /// Called once per color in the highlighter's color map while GetHeaderRtf writes the RTF
        /// color table.
        /// </summary>
        public static string GetColorRtf(sbyte keyColor)
        {
            return _colorsRtf[keyColor];
        }
    }
}
