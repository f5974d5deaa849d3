/*
 * Describes a saved connection profile with its name, connection string, command timeout, and
 * password and system-database choices, plus the visibility and enabled flags it inherits.
 */
#region using

using GarteRen.WF.Controls.Collections.Generic;

#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlConnectionDialogProfile : ISqlConnectionDialogVisible, ISqlConnectionDialogEnabled
    {
        string Name { get; set; }
        string ConnectionString { get; set; }
        int CommandTimeout { get; set; }
        bool RememberPassword { get; set; }
        bool IncludeSystemDatabases { get; set; }
        /// <summary>
        /// Getter-only, so the list object itself cannot be replaced, only its contents.
        /// </summary>
        SafeSortableBindingList<ServerName> ServerNames { get; }
        SafeSortableBindingList<DatabaseName> DatabaseNames { get; }
        bool UserCanModify { get; set; }
        bool UserCanDelete { get; set; }
    }
}
