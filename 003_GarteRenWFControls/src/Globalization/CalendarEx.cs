/*
 * Extension overloads let a Calendar count weeks without every caller passing a week rule and a
 * first weekday; any omitted value is taken from DateTimeEx.DateTimeFormat. The GetWeekOfYear
 * overloads fill in the gaps and call the Calendar instance method. The GetWeeksInYear overloads
 * all end in the year-based overload, which reports the week number of the last second of that
 * year.
 */
using System;
using System.Globalization;
using GarteRen.WF.Controls.Globalization;

namespace GarteRen.WF.Controls.Globalization
{
    /// <summary>
    /// Zapewnia metody rozszerzające do klasy <see cref="Calendar"/>.
    /// </summary>
    internal static class CalendarEx
    {
        /// <summary>
        /// Zwraca numer tygodnia względem daty w danym roku.
        /// </summary>
        /// <param name="calendar">Kalendarz źródłowy.</param>
        /// <param name="dateTime">Data źródłowa względem której cykliczne dni w tygodniu są numerowane.</param>
        /// <returns>Numer tygodnia względem roku w którym znajduje się data źródłowa.</returns>
        public static Int32 GetWeekOfYear(this Calendar calendar, DateTime dateTime)
        {
            // C# prefers an instance method over an extension with a matching signature, so this
            // three-argument call reaches Calendar.GetWeekOfYear and does not recurse into these
            // extensions.
            return calendar.GetWeekOfYear(dateTime, DateTimeEx.DateTimeFormat.CalendarWeekRule,
                DateTimeEx.DateTimeFormat.FirstDayOfWeek);
        }

        /// <summary>
        /// Zwraca numer tygodnia względem daty w danym roku.
        /// </summary>
        /// <param name="calendar">Kalendarz źródłowy.</param>
        /// <param name="dateTime">Data źródłowa względem której cykliczne dni w tygodniu są numerowane.</param>
        /// <param name="rule">Wartość <see cref="CalendarWeekRule"/> która reprezentuje kryteria postępowania z pierwszym dniem tygodnia do wyznaczenia data źródłowa.</param>
        /// <returns>Numer tygodnia względem roku w którym znajduje się data źródłowa.</returns>
        public static Int32 GetWeekOfYear(this Calendar calendar, DateTime dateTime, CalendarWeekRule rule)
        {
            // Only the first weekday is filled in from DateTimeEx.DateTimeFormat; the rule comes
            // from the caller.
            return calendar.GetWeekOfYear(dateTime, rule, DateTimeEx.DateTimeFormat.FirstDayOfWeek);
        }

        /// <summary>
        /// Zwraca numer tygodnia względem daty w danym roku.
        /// </summary>
        /// <param name="calendar">Kalendarz źródłowy.</param>
        /// <param name="dateTime">Data źródłowa względem której cykliczne dni w tygodniu są numerowane.</param>
        /// <param name="firstDayOfWeek">Nazwa kalendarza który definiuje pierwszy dzień tygodnia dla danego kalendarza.</param>
        /// <returns>Numer tygodnia względem roku w którym znajduje się data źródłowa.</returns>
        public static Int32 GetWeekOfYear(this Calendar calendar, DateTime dateTime, DayOfWeek firstDayOfWeek)
        {
            // Only the rule is filled in from DateTimeEx.DateTimeFormat; the first weekday comes
            // from the caller.
            return calendar.GetWeekOfYear(dateTime, DateTimeEx.DateTimeFormat.CalendarWeekRule, firstDayOfWeek);
        }

        /// <summary>
        /// Zwraca liczbę tygodni w kalendarzu.
        /// </summary>
        /// <param name="calendar">Kalendarz źródłowy.</param>
        /// <param name="dateTime">Data źródłowa względem której cykliczne dni w tygodniu są numerowane.</param>
        /// <returns>Liczba tygodni w kalendarzu.</returns>
        public static Int32 GetWeeksInYear(this Calendar calendar, DateTime dateTime)
        {
            return calendar.GetWeeksInYear(dateTime, DateTimeEx.DateTimeFormat.CalendarWeekRule,
                DateTimeEx.DateTimeFormat.FirstDayOfWeek);
        }

        /// <summary>
        /// Zwraca liczbę tygodni w kalendarzu.
        /// </summary>
        /// <param name="calendar">Kalendarz źródłowy.</param>
        /// <param name="dateTime">Data źródłowa względem której cykliczne dni w tygodniu są numerowane.</param>
        /// <param name="rule">
        /// Wartość <see cref="CalendarWeekRule"/> która reprezentuje kryteria postępowania z pierwszym dniem tygodnia do wyznaczenia
        /// data źródłowa.
        /// </param >
        /// <param name="firstDayOfWeek">
        /// Nazwa kalendarza który definiuje pierwszy dzień tygodnia dla danego kalendarza.
        /// </param>
        /// <returns>Liczba tygodni w kalendarzu.</returns>
        public static Int32 GetWeeksInYear(this Calendar calendar, DateTime dateTime, 
            CalendarWeekRule rule, DayOfWeek firstDayOfWeek)
        {
            // Calendar has no GetWeeksInYear of its own, so this call binds to the year-based
            // extension below. The year is taken from the given calendar, and that overload reads
            // it as a year of the given calendar.
            return calendar.GetWeeksInYear(calendar.GetYear(dateTime), rule, firstDayOfWeek);
        }

        /// <summary>
        /// Zwraca liczbę tygodni w kalendarzu, w określonym roku.
        /// </summary>
        /// <param name="calendar">Kalendarz źródłowy.</param>
        /// <param name="year">Rok właściwy dla liczby tygodni.</param>
        /// <returns>Liczba tygodni w kalendarzu, w określonym roku.</returns>
        public static Int32 GetWeeksInYear(this Calendar calendar, Int32 year)
        {
            // Both the rule and the first weekday come from DateTimeEx.DateTimeFormat before the
            // call reaches the four-argument overload.
            return calendar.GetWeeksInYear(year, DateTimeEx.DateTimeFormat.CalendarWeekRule,
                DateTimeEx.DateTimeFormat.FirstDayOfWeek);
        }

        /// <summary>
        /// Zwraca liczbę tygodni w kalendarzu, w określonym roku.
        /// </summary>
        /// <param name="calendar">Kalendarz źródłowy.</param>
        /// <param name="year">Rok właściwy dla liczby tygodni.</param>
        /// <param name="rule">
        /// Wartość <see cref="CalendarWeekRule"/> która reprezentuje kryteria postępowania z pierwszym dniem tygodnia do wyznaczenia
        /// data źródłowa.
        /// </param>
        /// <param name="firstDayOfWeek">
        /// Nazwa kalendarza który definiuje pierwszy dzień tygodnia dla danego kalendarza.
        /// </param>
        /// <returns>Liczba tygodni w kalendarzu, w określonym roku.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Parametr 'year' musi mieścić się w granicach od 1 do 9999.
        /// </exception>
        public static Int32 GetWeeksInYear(this Calendar calendar, Int32 year,
            CalendarWeekRule rule, DayOfWeek firstDayOfWeek)
        {
            // zakres 'year'
            if ((year < 1) || (year > 9999))
            {
                // The count is the week number of the last day of the last month at 23:59:59, built
                // in the given calendar's own terms. Under CalendarWeekRule.FirstDay a
                // 365-day year always gives 53, since day 365 lies 364 days, exactly 52 weeks,
                // after day 1. A leap year gives 53, or 54 when the first week holds a single day.
                throw (new ArgumentOutOfRangeException("year", "Zakres parametru 'year' musi mieścić się w granicach od 1 do 9999."));
            }
            // pobranie ostatniej daty w kalendarzu
            Int32 lastMonth = calendar.GetMonthsInYear(year);
            DateTime dateTime = new DateTime(year, lastMonth, calendar.GetDaysInMonth(year, lastMonth), 23, 59, 59, 0, calendar);
            // zwracanie informacji o liczbie tygodni
            return calendar.GetWeekOfYear(dateTime, rule, firstDayOfWeek);
        }
    }
}
