using System;
using System.Globalization;

namespace GarteRen.WF
{
    public static class Int64Ex
    {
        private static readonly string[] SizeUnits = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };

        /// <summary>
        /// A byte count in the largest unit that keeps it at 1 or more, with up to two decimals,
        /// e.g. 1536 gives "1.5 KB" in an English culture.
        /// </summary>
        public static string FormatSize(this long value)
        {
            double size = value;
            int unit = 0;
            while (Math.Abs(size) >= 1024 && unit < SizeUnits.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", size, SizeUnits[unit]);
        }
    }
}
