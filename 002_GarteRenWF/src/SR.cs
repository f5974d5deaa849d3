/*
 * The library's own strings for Windows Forms messages and design-time descriptions, read from
 * SR.resx.
 */
using System;
using System.Globalization;
using System.Resources;

namespace GarteRen.WF
{
    internal static class SR
    {
        private static ResourceManager _resources;

        private static ResourceManager Resources
        {
            get
            {
                if (_resources == null)
                    _resources = new ResourceManager("GarteRen.WF.SR", typeof(SR).Assembly);
                return _resources;
            }
        }

        /// <summary>
        /// The text of name in the current UI culture, or null when there is none.
        /// </summary>
        internal static string GetString(string name)
        {
            return Resources.GetString(name, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// The text of name formatted with args; the name itself when there is no text.
        /// </summary>
        internal static string GetString(string name, params object[] args)
        {
            string format = GetString(name) ?? name;
            if (args == null || args.Length == 0)
                return format;
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
