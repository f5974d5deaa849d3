/*
 * Options of a log writer (AppLog): which event ID marks a diagnostic entry, and whether such
 * entries are written at all.
 */
using System;

namespace GarteRen.WF.Text
{
    /// <summary>
    /// Options of a log writer.
    /// </summary>
    public class WriterOptions
    {
        /// <summary>
        /// The event ID of diagnostic entries. The default, -1, is no event ID that can be
        /// written, so no entry counts as diagnostic until an ID is set.
        /// </summary>
        public Int16 DiagnosticEventID { get; set; } = -1;

        /// <summary>
        /// True to write the entries whose event ID is DiagnosticEventID; false to drop them.
        /// </summary>
        public bool WriteDiagnostic { get; set; }
    }
}
