/*
 * String helpers: replacing several substrings at once and parsing text into numbers, dates and
 * booleans without exceptions.
 */
using System;
using System.Globalization;

namespace GarteRen.WF
{
    /// <summary>
    /// Static helpers with no state; each To...Try method returns false instead of throwing and
    /// leaves result at the type's default value (0, false or DateTime.MinValue).
    /// </summary>
    public static class StringEx
    {
        /// <summary>
        /// Replaces every occurrence of each of oldValues with newValue.
        /// </summary>
        public static string Replace(string value, string[] oldValues, string newValue)
        {
            // A null value comes back as null, and a null list returns value untouched.
            if (value == null || oldValues == null)
                return value;
            // Replacements run one after another on the running result, so one can create a match
            // for a later one: "xy" with oldValues {"x", "yy"} and newValue "y" becomes "yy", then
            // "y".
            foreach (string oldValue in oldValues)
            {
                // Empty entries are skipped because string.Replace throws on an empty oldValue; a
                // null newValue removes the matches.
                if (!string.IsNullOrEmpty(oldValue))
                    value = value.Replace(oldValue, newValue);
            }
            return value;
        }

        public static bool ToBooleanTry(string value, out bool result)
        {
            return bool.TryParse(value, out result);
        }

        public static bool ToByteTry(string value, out byte result)
        {
            return byte.TryParse(value, out result);
        }

        public static bool ToSByteTry(string value, out sbyte result)
        {
            return sbyte.TryParse(value, out result);
        }

        public static bool ToInt16Try(string value, out short result)
        {
            return short.TryParse(value, out result);
        }

        public static bool ToUInt16Try(string value, out ushort result)
        {
            return ushort.TryParse(value, out result);
        }

        /// <summary>
        /// The integer parsers use NumberStyles.Integer and the current culture: white space and a
        /// leading sign are allowed, so " -12 " gives -12, while "1,000" fails.
        /// </summary>
        public static bool ToInt32Try(string value, out int result)
        {
            return int.TryParse(value, out result);
        }

        public static bool ToUInt32Try(string value, out uint result)
        {
            return uint.TryParse(value, out result);
        }

        public static bool ToInt64Try(string value, out long result)
        {
            return long.TryParse(value, out result);
        }

        public static bool ToUInt64Try(string value, out ulong result)
        {
            return ulong.TryParse(value, out result);
        }

        public static bool ToSingleTry(string value, out float result)
        {
            return float.TryParse(value, out result);
        }

        /// <summary>
        /// Floating-point text is read with the current culture's separators, so "1,5" is 1.5 under
        /// a culture whose decimal separator is a comma.
        /// </summary>
        public static bool ToDoubleTry(string value, out double result)
        {
            return double.TryParse(value, out result);
        }

        public static bool ToDecimalTry(string value, out decimal result)
        {
            return decimal.TryParse(value, out result);
        }

        /// <summary>
        /// Parses with the given format when there is one, otherwise with any format of the
        /// culture.
        /// </summary>
        public static bool ToDateTimeTry(string value, string format, CultureInfo culture, out DateTime result)
        {
            // A null or empty format falls back to the culture's patterns; a null culture means
            // the current culture.
            if (string.IsNullOrEmpty(format))
                return DateTime.TryParse(value, culture, DateTimeStyles.None, out result);
            // With DateTimeStyles.None the text must match format exactly, with no leading or
            // trailing white space.
            return DateTime.TryParseExact(value, format, culture, DateTimeStyles.None, out result);
        }
    }
}
