using System.Globalization;

namespace GarteRen.WF.Controls.Globalization
{
    /// <summary>
    /// Date settings used by the controls when a caller gives none.
    /// </summary>
    internal static class DateTimeEx
    {
        /// <summary>
        /// The date format (week rule, first day of the week ...) of the current culture.
        /// </summary>
        internal static DateTimeFormatInfo DateTimeFormat
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat; }
        }
    }
}
