/*
 * Loads the SQL keyword table from the SQL_KEYS resource once, on first use. Each line holds a
 * word, a tab and a color key, and the longest word sets MAX_KEY_LENGTH.
 */
using System;
using System.Collections.Generic;
using GarteRen.WF.Controls.Properties;

namespace GarteRen.WF.Controls.SQLCommandParser
{
    public static class SqlKeys
    {
        /// <summary>
        /// Length of the longest word, so callers can skip the lookup for longer tokens.
        /// </summary>
        public static readonly int MAX_KEY_LENGTH = 0;

        public static Dictionary<string, sbyte> Values { get; private set; }

        static SqlKeys()
        {
            Values = new Dictionary<string, sbyte>();

            char TAB = '\t';
            string[] sa;

            string[] items = Resources.SQL_KEYS.Split(new[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);

            int length = 0;

            for (int i = 0; i < items.Length; i++)
            {
                sa = items[i].Split(new[] {TAB}, StringSplitOptions.RemoveEmptyEntries);
                // Words are compared case-sensitively and callers look up upper-cased tokens, so
                // they must be stored in upper case. A duplicate word or a non-numeric key throws
                // inside the static constructor.
                Values.Add(sa[0], Convert.ToSByte(sa[1]));
                length = sa[0].Length;
                
                if (length > MAX_KEY_LENGTH)
                    MAX_KEY_LENGTH = length;
            }
        }
    }
}
