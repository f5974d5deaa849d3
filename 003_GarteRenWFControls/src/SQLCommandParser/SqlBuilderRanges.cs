/*
 * Cuts SQL text into an ordered, gap-free list of Range objects: one per regex match, plus one per
 * stretch of unmatched text before, between or after matches. AddRange(Match) picks each match's
 * color key and, when values are kept, stores its substring and RTF fragment. AddColorToMap
 * numbers colors in first-use order so the \cfN codes line up with the color table GetHeaderRtf
 * writes from the same map. Each public entry creates a fresh builder, sets its flags and _text,
 * then calls BuildRanges. Remove drops comment or PRINT ranges and rejoins the rest, and
 * GetBatches also splits at GO and USE.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using GarteRen.WF.Controls.Properties;

namespace GarteRen.WF.Controls.SQLCommandParser
{
    class SqlBuilderRanges
    {
        /// <summary>
        /// These characters are joined raw into a regex character class, so '-' must stay first,
        /// '^' must not be first, and ']' or '\' would need escaping. AddRange(Match) also searches
        /// this array to color one-character matches.
        /// </summary>
        static char[] SQL_OPERATORS = new char[] { '-', '%', '&', '(', ')', '*', ',', '.', '/', ':', ';', '^', '{', '|', '}', '~', '+', '<', '=', '>', '!'};
        const string REGEX_GROUP_NAME_SQL_COMMENT_MULTILINE = "SQL_COMMENT_MULTILINE";
        const string REGEX_GROUP_NAME_SQL_STRING = "SQL_STRING";
        const string REGEX_GROUP_NAME_SQL_TEXT = "SQL_TEXT";
        const string REGEX_GROUP_NAME_SQL_TEXT_SQUARE_BRACKET = "SQL_TEXT_SQUARE_BRACKET";
        const string REGEX_GROUP_NAME_SQL_COMMENT_LINE = "SQL_COMMENT_LINE";
        const string REGEX_GROUP_NAME_SQL_OPERATOR = "SQL_OPERATOR";
        const string REGEX_GROUP_NAME_SQL_WORD = "SQL_WORD";
        const string REGEX_GROUP_NAME_SQL_SPACE = "SQL_SPACE";
        const string REGEX_GROUP_NAME_SQL_PRINT = "SQL_PRINT";
        const string REGEX_GROUP_NAME_SQL_USE = "SQL_USE";
        const string REGEX_GROUP_NAME_SQL_GO = "SQL_GO";

        const string PATERN_SQL_MULTILINE = @"(?<" + REGEX_GROUP_NAME_SQL_COMMENT_MULTILINE + ">/\\*.*?(\\*/|$))|(?<" +
                                            REGEX_GROUP_NAME_SQL_STRING + ">(N'|').*?('|$))|(?<" +
                                            REGEX_GROUP_NAME_SQL_TEXT + ">\".*?(\"|$))|(?<" +
                                            REGEX_GROUP_NAME_SQL_TEXT_SQUARE_BRACKET + ">\\[.*?(]|$))|(?<" +
                                            REGEX_GROUP_NAME_SQL_COMMENT_LINE + ">--.*?((?=\\r?\\n)|$))";
        /// <summary>
        /// Matches PRINT at the start of the text or after whitespace or ';', together with the
        /// argument forms the pattern allows and trailing semicolons. This lets a PRINT statement
        /// become a single range that can be dropped.
        /// </summary>
        const string PATERN_SQL_PRINT = @"(?<" + REGEX_GROUP_NAME_SQL_PRINT +
                                        @">(^|(?<=\s+|;))PRINT((\s*((@\w{1}(?=\s*);*)|((N'|').*?('|$)(?=\s*);*))((\s*\+\s*@\w{1}(?=\s*);*)|(\s*\+\s*(N'|').*?('|$)(?=\s*);*)){0,})|((\s*;+)|(?<=\s*))))";
        /// <summary>
        /// Matches USE at the start of the text or after whitespace or ';', followed by a
        /// bracketed, double-quoted or bare name and optional semicolons. GetBatches emits such a
        /// range as its own batch.
        /// </summary>
        const string PATERN_SQL_USE = @"(?<" + REGEX_GROUP_NAME_SQL_USE +
                                      @">(^|(?<=\s+|;))USE(((\s*\[[ \t]*.*?[ \t]*])|(\s*""[ \t]*.*?[ \t]*"")|(\s+\w+))((\s*;+)|(?<=\s*))))";
        /// <summary>
        /// Matches GO at the start of the text or after whitespace or ';'. The trailing groups
        /// always end on an empty lookbehind, so the match is just the two letters.
        /// </summary>
        const string PATERN_SQL_GO = @"(?<" + REGEX_GROUP_NAME_SQL_GO +
                                     @">(^|(?<=\s+|;))GO((( *(?<=;+))|(\t*(?<=;+))|(?<=\s*))))";

        static string PATERN_SQL_OPERATOR_WORD = @"(?<" + REGEX_GROUP_NAME_SQL_OPERATOR + ">[" +
                                                 string.Join("", SQL_OPERATORS) + "]+)|(?<" + REGEX_GROUP_NAME_SQL_WORD +
                                                 @">((^|(?<=\s+))@*\w+)|\w+)";

        /// <summary>
        /// Highlighting regex, used with both flag fields off, so its ranges carry no GO, USE or
        /// PRINT flags. Keyword coloring still ignores case because AddRange upper-cases each token
        /// before the lookup.
        /// </summary>
        static Regex _regexSql = new Regex(
            PATERN_SQL_MULTILINE + "|" + PATERN_SQL_OPERATOR_WORD,
            RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.Singleline |
            RegexOptions.CultureInvariant);
        /// <summary>
        /// Used by Remove. It adds the PRINT pattern, and IgnoreCase lets 'print' match as well.
        /// </summary>
        static Regex _regexSqlRemoval = new Regex(
            PATERN_SQL_MULTILINE + "|" + PATERN_SQL_PRINT + "|" + PATERN_SQL_OPERATOR_WORD,
            RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.Singleline |
            RegexOptions.CultureInvariant);
        /// <summary>
        /// Used by GetBatches. PRINT, USE and GO come before the operator/word pattern, so the
        /// statement pattern wins over a plain word starting at the same position.
        /// </summary>
        static Regex _regexSqlBatch = new Regex(
            PATERN_SQL_MULTILINE + "|" + PATERN_SQL_PRINT + "|" + PATERN_SQL_USE + "|" + PATERN_SQL_GO + "|" +
            PATERN_SQL_OPERATOR_WORD, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled |
                                      RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// Shared by all instances and cleared at the start of every ToRtf(string…) call. Its
        /// content is only meaningful until the next call.
        /// </summary>
        static StringBuilder _temp = new StringBuilder(500);
        string _text;
        /// <summary>
        /// When false, ranges keep only position, color and flags. Remove and GetBatches set it to
        /// true because RemoveInternal and their joining loops read Range.Value.
        /// </summary>
        bool _addValues;
        /// <summary>
        /// Set only by GetBatches; it turns on GO, USE and PRINT flagging in AddRange(Match).
        /// </summary>
        bool _buildBatch;
        /// <summary>
        /// Set by Remove; it flags PRINT ranges when batch flagging is off.
        /// </summary>
        bool _removePrints;

        /// <summary>
        /// Maps each color key to its 1-based position in the RTF color table, assigned in
        /// first-use order. Position 0 is the table's leading empty entry.
        /// </summary>
        Dictionary<sbyte, int> _mapColors = new Dictionary<sbyte, int>();
        List<Range> _ranges = new List<Range>();

        /// <summary>
        /// Private, so instances come only from the static entry points, one per call, because
        /// ranges and the color map accumulate in the instance.
        /// </summary>
        SqlBuilderRanges()
        {
        }

        /// <summary>
        /// The first new color gets 1, the next gets 2, and so on. For example, text followed by an
        /// operator gives {6→1, 2→2}, so text is then written as \cf1.
        /// </summary>
        void AddColorToMap(sbyte color)
        {
            if (!_mapColors.ContainsKey(color))
                _mapColors.Add(color, _mapColors.Count + 1);
        }

        void ToRtf(char c, out string rtf)
        {
            AddColorToMap(ColorDefinitions.INDEX_COLOR_TEXT);

            if (c > 31 && c < 128)
            {
                switch (c)
                {
                    case '\\':
                        rtf = @"\cf" + _mapColors[ColorDefinitions.INDEX_COLOR_TEXT] + @" \\";
                        break;
                    default:
                        rtf = @"\cf" + _mapColors[ColorDefinitions.INDEX_COLOR_TEXT] + @" " + c;
                        break;
                }
            }
            else
            {
                switch (c)
                {
                    case '\t':
                        rtf = @"\cf" + _mapColors[ColorDefinitions.INDEX_COLOR_TEXT] + @" \tab ";
                        break;
                    case '\n':
                    case '\r':
                        rtf = @"\cf" + _mapColors[ColorDefinitions.INDEX_COLOR_TEXT] + @" \par" + "\r\n";
                        break;
                    default:
                        rtf = @"\cf" + _mapColors[ColorDefinitions.INDEX_COLOR_TEXT] + @" \u" + (ushort)c + @"?";
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same rules as the char overload, applied to the first length characters of s.
        /// Backslash and both braces are escaped because strings, names and comments can contain
        /// them. The space after \cfN only ends the control word and is not displayed.
        /// </summary>
        void ToRtf(string s, int length, sbyte color, out string rtf)
        {
            AddColorToMap(color);
            _temp.Length = 0;
            _temp.Append(@"\cf").Append(_mapColors[color]).Append(" ");

            for (int i = 0; i < length; i++)
            {
                char c = s[i];

                if (c > 31 && c < 128)
                {
                    switch (c)
                    {
                        case '\\':
                        case '{':
                        case '}':
                            _temp.Append("\\").Append(c);
                            break;
                        default:
                            _temp.Append(c);
                            break;
                    }
                }
                else
                {
                    switch (c)
                    {
                        case '\t':
                            _temp.Append(@"\tab ");
                            break;
                        case '\n':
                        case '\r':
                            _temp.Append(@"\par" + "\r\n");
                            break;
                        default:
                            _temp.Append(@"\u").Append((ushort)c).Append(@"?");
                            break;
                    }
                }
            }

            rtf = _temp.ToString();
        }

        /// <summary>
        /// Value and RtfText are filled only when values are kept, so ranges built for plain
        /// highlighting carry just index, length, color and flags.
        /// </summary>
        void AddRange(int index, int length, sbyte color, string value, string rtf, bool isGO, bool isUSE, bool isPRINT)
        {
            Range range = new Range();
            range.Index = index;
            range.Length = length;
            range.Color = color;
            range.IsGO = isGO;
            range.IsUSE = isUSE;
            range.IsPRINT = isPRINT;

            if (_addValues)
            {
                range.Value = value;
                range.RtfText = rtf;
            }

            _ranges.Add(range);
        }

        /// <summary>
        /// Adds a range for unmatched text. A single character goes through the char ToRtf and
        /// longer text through the string one; every caller passes the text key.
        /// </summary>
        void AddRange(int index, int length, sbyte color)
        {
            if (_addValues)
            {
                string rtf;
                string s = _text.Substring(index, length);

                if (length == 1)
                    ToRtf(s[0], out rtf);
                else
                    ToRtf(s, length, color, out rtf);

                AddRange(index, length, color, s, rtf, false, false, false);
            }
            else
                AddRange(index, length, color, "", "", false, false, false);
        }

        /// <summary>
        /// Classifies one regex match. A one-character match is either an operator or plain text. A
        /// longer match is tested by its first character (strings, double-quoted and bracketed
        /// names), then by its first two characters (comments, N'' strings), and anything left is a
        /// word looked up in SqlKeys. colorKey stays 0 until a case claims the match.
        /// </summary>
        void AddRange(Match match)
        {
            string value = match.Value;
            int length = match.Length;
            string rtf = "";
            bool isGO = false;
            bool isUSE = false;
            bool isPRINT = false;
            sbyte colorKey = 0;
            char c = value[0];

            if (length == 1)
            {
                if (Array.FindIndex(SQL_OPERATORS, op => op == c) > -1)
                {
                    AddColorToMap(ColorDefinitions.INDEX_COLOR_OPERATOR);

                    switch (c)
                    {
                        case '{':
                        case '}':
                            // Braces must be escaped in RTF; no other operator character needs it.
                            rtf = string.Concat(@"\cf", _mapColors[ColorDefinitions.INDEX_COLOR_OPERATOR], @" \", value);
                            break;
                        default:
                            rtf = string.Concat(@"\cf", _mapColors[ColorDefinitions.INDEX_COLOR_OPERATOR], @" ", value);
                            break;
                    }

                    colorKey = ColorDefinitions.INDEX_COLOR_OPERATOR;
                }
                else
                {
                    // A lone unclosed quote, double quote or bracket at the very end of the text
                    // is also a one-character match, so it lands here and is colored as text.
                    AddColorToMap(ColorDefinitions.INDEX_COLOR_TEXT);
                    rtf = string.Concat(@"\cf", _mapColors[ColorDefinitions.INDEX_COLOR_TEXT], @" ", value);

                    colorKey = ColorDefinitions.INDEX_COLOR_TEXT;
                }
            }
            else
            {
                // A match starting with N' is not caught here because its first character is N;
                // the two-character check below handles it.
                switch (c)
                {
                    case '\'':
                        ToRtf(value, length, ColorDefinitions.INDEX_COLOR_STRING, out rtf);
                        colorKey = ColorDefinitions.INDEX_COLOR_STRING;
                        break;
                    case '"':
                    case '[':
                        ToRtf(value, length, ColorDefinitions.INDEX_COLOR_TEXT, out rtf);
                        colorKey = ColorDefinitions.INDEX_COLOR_TEXT;
                        break;
                }

                if (colorKey == 0)
                {
                    switch (value.Substring(0, 2))
                    {
                        case "/*":
                        case "--":
                            ToRtf(value, length, ColorDefinitions.INDEX_COLOR_COMMENT, out rtf);
                            colorKey = ColorDefinitions.INDEX_COLOR_COMMENT;
                            break;
                        case "N'":
                            ToRtf(value, length, ColorDefinitions.INDEX_COLOR_STRING, out rtf);
                            colorKey = ColorDefinitions.INDEX_COLOR_STRING;
                            break;
                    }

                    if (colorKey == 0)
                    {
                        // A word longer than the longest key cannot be a key, so the lookup and
                        // the ToUpper are skipped.
                        if (length <= SqlKeys.MAX_KEY_LENGTH)
                        {

                            // The lookup uses the upper-cased token, so 'select' and 'SELECT' get
                            // the same color.
                            if (SqlKeys.Values.TryGetValue(value.ToUpper(), out colorKey))
                            {
                                AddColorToMap(colorKey);
                                rtf = string.Concat(@"\cf", _mapColors[colorKey], @" ", value);
                            }
                            else
                            {
                                ToRtf(value, length, ColorDefinitions.INDEX_COLOR_TEXT, out rtf);
                                colorKey = ColorDefinitions.INDEX_COLOR_TEXT;
                            }
                        }
                        else
                        {
                            ToRtf(value, length, ColorDefinitions.INDEX_COLOR_TEXT, out rtf);
                            colorKey = ColorDefinitions.INDEX_COLOR_TEXT;
                        }

                        // 1 and 6 are the keyword and text keys, so strings, names and comments
                        // never receive batch flags.
                        bool isWord = colorKey == 1 || colorKey == 6;

                        if (isWord)
                        {
                            if (_buildBatch)
                            {
                                // GO counts only when SqlKeys maps it to the keyword key. For
                                // example, 'go' matched under IgnoreCase upper-cases to GO and
                                // sets isGO.
                                if (length == 2 && colorKey == 1)
                                {
                                    if (value.ToUpper() == "GO")
                                        isGO = true;
                                }
                                else if (length >= 5 && isWord)
                                {
                                    //PRINT tem 5, USE tem 3 ou mais
                                    string upper = value.Substring(0, 5).ToUpper();

                                    // A range whose first five letters are PRINT is flagged.
                                    // Otherwise, the named USE group tells whether the USE pattern
                                    // produced this match.
                                    if (upper == "PRINT")
                                        isPRINT = true;
                                    else
                                        if (match.Groups[REGEX_GROUP_NAME_SQL_USE].Success)
                                            isUSE = true;
                                }
                                else if (length >= 3 && isWord)
                                {//USE tem 3 ou mais
                                    if (match.Groups[REGEX_GROUP_NAME_SQL_USE].Success)
                                        isUSE = true;
                                }
                            }
                            else if (_removePrints && length >= 5 && isWord && value.Substring(0, 5).ToUpper() == "PRINT")
                            {
                                isPRINT = true;
                            }
                        }
                    }
                }
            }

            AddRange(match.Index, match.Length, colorKey, value, rtf, isGO, isUSE, isPRINT);
        }

        /// <summary>
        /// Builds ranges that cover 0..length with no gaps. With no matches the result is one text
        /// range; otherwise it is a leading gap, the matches with the gaps between them, and a
        /// trailing gap. For example, 'x = 1;' gives x, ' ', =, ' ', 1, ;.
        /// </summary>
        void BuildRanges(int length, MatchCollection maches)
        {
            if (maches.Count == 0)
            {
                AddRange(0, length, ColorDefinitions.INDEX_COLOR_TEXT);
                return;
            }

            Match match = maches[0];

            if (match.Index == 0)
                AddRange(match);
            else
            {
                AddRange(0, match.Index, ColorDefinitions.INDEX_COLOR_TEXT);
                AddRange(match);
            }

            BuildRanges(maches);

            Match last = maches[maches.Count - 1];
            int lastEnd = last.Index + last.Length;

            if (lastEnd < length)
                AddRange(lastEnd, length - lastEnd, ColorDefinitions.INDEX_COLOR_TEXT);

        }

        /// <summary>
        /// Walks consecutive pairs of matches; the caller has already added the first match. Regex
        /// matches never overlap and arrive in text order, so the gap length is never negative and
        /// is zero when two matches touch.
        /// </summary>
        void BuildRanges(MatchCollection maches)
        {
            Match match = maches[0];
            Match nextMatch = null;
            int rangeIndex = 0;
            int rangeLength = 0;

            for (int i = 1; i < maches.Count; i++)
            {
                nextMatch = maches[i];
                rangeIndex = match.Index + match.Length;
                rangeLength = nextMatch.Index - rangeIndex;

                if (rangeLength > 0)
                    AddRange(rangeIndex, rangeLength, ColorDefinitions.INDEX_COLOR_TEXT);

                AddRange(nextMatch);

                match = nextMatch;
            }
        }

        /// <summary>
        /// Null or empty text yields the empty list, with the color map left empty.
        /// </summary>
        List<Range> GetAllRangesInternal(string sqlText, bool addValues)
        {
            _text = sqlText;
            _addValues = addValues;

            if (string.IsNullOrEmpty(_text))
            {
                return _ranges;
            }

            BuildRanges(_text.Length, _regexSql.Matches(sqlText));

            return _ranges;
        }

        /// <summary>
        /// Keeps ranges in order but skips comments when removeComments is set and PRINT-flagged
        /// ranges when removePrint is set. With trim, whitespace-only ranges just before a dropped
        /// range are popped too. For example, 'SELECT 1 -- x' ends as 'SELECT', ' ', '1'. This
        /// reads Range.Value, so values must have been kept.
        /// </summary>
        void RemoveInternal(bool removeComments, bool removePrint, bool trim, MatchCollection maches)
        {
            List<Range> newRange = new List<Range>();
            Range range = null;
            bool isComment;

            for (int i = 0; i < _ranges.Count; i++)
            {
                range = _ranges[i];
                isComment = range.Color == ColorDefinitions.INDEX_COLOR_COMMENT;

                if ((removeComments && isComment) || (removePrint && range.IsPRINT))
                {
                    if (trim)
                    {
                        while (newRange.Count > 0)
                        {
                            var r = newRange[newRange.Count - 1];

                            if (r.Value.Trim() != "")
                                break;

                            newRange.RemoveAt(newRange.Count - 1);
                        }
                    }
                    continue;
                }

                newRange.Add(range);
            }

            _ranges = newRange;
        }

        /// <summary>
        /// Writes the RTF prologue: code page and language from the current culture, a one-font
        /// table for font, and a color table. Entry n of that table must be the color numbered n in
        /// mapColors, because fragments refer to colors by those numbers. An empty map still yields
        /// a black entry 1, so the closing \cf1 is valid. The document group is left open;
        /// GetCloseHeaderRtf supplies the closing brace.
        /// </summary>
        internal static StringBuilder GetHeaderRtf(Font font, string generator, Dictionary<sbyte, int> mapColors)
        {
            StringBuilder sb = new StringBuilder();

            string colortbl = @"{\colortbl ;\red0\green0\blue0;}";

            if (mapColors.Count > 0)
            {
                // The leading ';' is the empty entry 0, so the first mapped color becomes \cf1.
                colortbl = @"{\colortbl ;" + string.Join(";", (from item in mapColors
                                                               select ColorDefinitions.GetColorRtf(item.Key)).ToArray()) + ";}";
            }

            sb.Append(@"{\rtf1\ansi\ansicpg").Append(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
            sb.Append(@"\deff0\nouicompat\deflang").Append(System.Globalization.CultureInfo.CurrentCulture.TextInfo.LCID);
            sb.Append(@"{\fonttbl{\f0\fnil\fcharset").Append(font.GdiCharSet).Append(" ").Append(font.Name).Append(";}}\r\n");
            sb.Append(colortbl).Append("\r\n");

            // A \generator group is written only for a generator name starting with msftedit,
            // compared case-insensitively.
            if (!string.IsNullOrEmpty(generator) && generator.ToLower().StartsWith("msftedit"))
            {
                sb.Append(@"{\*\generator ").Append(generator).Append(@"}");
            }

            sb.Append("\\viewkind4\\uc1 \r\n\\pard\\cf1");

            if (font.Underline)
                sb.Append(@"\ul");

            if (font.Bold)
                sb.Append(@"\b");

            if (font.Italic)
                sb.Append(@"\i");

            if (font.Strikeout)
                sb.Append(@"\strike");

            // \fs takes half-points. The point size is multiplied by Marshal.SystemDefaultCharSize
            // and rounded up, so with a char size of 2 a 9.5 pt font gives \fs19.
            sb.Append(@"\f0\fs").Append((int)Math.Ceiling(font.Size * Marshal.SystemDefaultCharSize)).Append(' ');

            return sb;
        }


        /// <summary>
        /// Clipboard text ends with just the closing brace of the document group; otherwise a final
        /// \par is written before it.
        /// </summary>
        internal static string GetCloseHeaderRtf(bool headerForClipboard)
        {
            if (headerForClipboard)
                return "}\r\n";
            
            return @"\par" + "\r\n}\r\n";

        }


        /// <summary>
        /// Concatenates range values in order. With values kept, this reproduces the text the
        /// ranges cover.
        /// </summary>
        public string JoinPlainText()
        {
            return string.Join("", (from item in _ranges
                                    select item.Value));
        }

        public string JoinRtfText()
        {
            return string.Join("", (from item in _ranges
                                    select item.RtfText));
        }

        /// <summary>
        /// Returns the text unchanged when nothing is to be removed or the text is empty; a null
        /// text throws once removal is requested. Otherwise it builds ranges with the removal
        /// regex, drops the unwanted ones and rejoins the remaining values.
        /// </summary>
        public static string Remove(string sqlText, bool removeComments, bool removePrints, bool trim)
        {
            if ((!removeComments && !removePrints) || sqlText.Length == 0)
                return sqlText;

            StringBuilder sb = new StringBuilder(sqlText.Length);
            MatchCollection maches = _regexSqlRemoval.Matches(sqlText);
            SqlBuilderRanges builder = new SqlBuilderRanges();
            builder._removePrints = removePrints;
            builder._text = sqlText;
            builder._addValues = true;
            builder.BuildRanges(sqlText.Length, maches);

            builder.RemoveInternal(removeComments, removePrints, trim, maches);

            for (int i = 0; i < builder._ranges.Count; i++)
            {
                sb.Append(builder._ranges[i].Value);
            }

            return sb.ToString();
        }


        /// <summary>
        /// Splits the script at GO and USE ranges after optional removal. A GO range is dropped,
        /// and a USE range is added as its own batch after the text before it. With trim, each
        /// batch is trimmed and empty ones are skipped; without trim, whitespace-only pieces before
        /// a separator are skipped, but a non-empty last piece is kept. For example, 'SELECT
        /// 1\nGO\nSELECT 2' with trim gives 'SELECT 1' and 'SELECT 2'.
        /// </summary>
        public static List<string> GetBatches(string sqlText, bool removeComments, bool removePrints, bool trim)
        {
            if (string.IsNullOrEmpty(sqlText))
                return new List<string>();

            MatchCollection maches = _regexSqlBatch.Matches(sqlText);
            SqlBuilderRanges builder = new SqlBuilderRanges();
            builder._buildBatch = true;
            builder._text = sqlText;
            builder._addValues = true;
            builder.BuildRanges(sqlText.Length, maches);

            // Removal happens before splitting, so dropped comments and PRINT statements never
            // reach a batch.
            if (removeComments || removePrints)
                builder.RemoveInternal(removeComments, removePrints, trim, maches);

            List<string> batches = new List<string>();
            StringBuilder sb = new StringBuilder();
            string batch = "";

            for (int i = 0; i < builder._ranges.Count; i++)
            {
                Range range = builder._ranges[i];
                
                if (range.IsUSE || range.IsGO)
                {
                    batch = sb.ToString();
                    sb.Length = 0;

                    if (trim)
                    {
                        batch = batch.Trim();

                        if (batch.Length > 0)
                        {
                            batches.Add(batch);
                        }
                    }
                    else if (batch.Trim().Length > 0)
                    {
                        batches.Add(batch);
                    }

                    if (range.IsUSE)
                    {
                        batches.Add(range.Value);
                    }
                }
                else
                {
                    sb.Append(range.Value);
                }
            }

            // Handles the text after the last separator, or the whole script if there was none.
            batch = sb.ToString();

            if (batch.Length > 0)
            {
                if (trim)
                {
                    batch = batch.Trim();

                    if (batch.Length > 0)
                    {
                        batches.Add(batch);
                    }
                }
                else
                {
                    batches.Add(batch);
                }
            }

            return batches;
        }

        /// <summary>
        /// Creates a fresh builder on each call, since ranges and the color map accumulate in the
        /// instance.
        /// </summary>
        public static List<Range> GetAllRanges(string sqlText, bool addValues)
        {

            SqlBuilderRanges buider = new SqlBuilderRanges();
            return buider.GetAllRangesInternal(sqlText, addValues);
        }

        /// <summary>
        /// Also hands out the builder's color map, which GetHeaderRtf needs so its color table
        /// matches the \cfN numbers inside the ranges' RTF.
        /// </summary>
        public static List<Range> GetAllRanges(string sqlText, bool addValues, out Dictionary<sbyte, int> mapColors)
        {
            SqlBuilderRanges buider = new SqlBuilderRanges();
            
            List<Range> ranges = buider.GetAllRangesInternal(sqlText, addValues);
            mapColors = buider._mapColors;

            return ranges;
           
        }
    }
}
