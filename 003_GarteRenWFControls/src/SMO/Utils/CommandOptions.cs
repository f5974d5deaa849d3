/*
 * Carries the option values for a command as plain settable properties, with both names starting
 * empty and system objects excluded by default.
 */
using System;

namespace GarteRen.WF.Controls.SMO.Utils
{
    internal class CommandOptions
    {
        internal CommandOptions()
        {
            // Empty strings rather than null, so callers can use the names without null checks.
            Name = "";
            Name2 = "";
            WithoutSystemObjects = true;
        }

        internal ScriptTypes ScriptType { get; set; }
        internal ScriptLevels ScriptLevel { get; set; }
        internal bool AllObjects { get; set; }
        internal string Name { get; set; }
        internal string Name2 { get; set; }
        internal int Id { get; set; }
        internal Guid GuId { get; set; }
        internal bool WithoutSystemObjects { get; set; }
    }
}
