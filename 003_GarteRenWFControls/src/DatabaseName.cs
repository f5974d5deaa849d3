using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// An item of the database list of the SqlConnectionDialog: a database of the server, one the
    /// user entered (UserElement), or the "default database" and "search database" items.
    /// </summary>
    [DataContract]
    public class DatabaseName : IComparable<DatabaseName>
    {
        public DatabaseName(string name, bool isDefaultDatabaseText, bool isSearchDatabaseText, bool isSystemDatabase, bool userElement)
        {
            Name = name;
            IsDefaultDatabaseText = isDefaultDatabaseText;
            IsSearchDatabaseText = isSearchDatabaseText;
            IsSystemDatabase = isSystemDatabase;
            UserElement = userElement;
        }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// True for the item that stands for the login's default database (no Initial Catalog).
        /// </summary>
        [DataMember]
        public bool IsDefaultDatabaseText { get; set; }

        /// <summary>
        /// True for the item that, chosen, reads the databases of the server.
        /// </summary>
        [DataMember]
        public bool IsSearchDatabaseText { get; set; }

        /// <summary>
        /// True for master, model, msdb and tempdb.
        /// </summary>
        [DataMember]
        public bool IsSystemDatabase { get; set; }

        /// <summary>
        /// True for a database the user entered: a refresh of the list keeps it.
        /// </summary>
        [DataMember]
        public bool UserElement { get; set; }

        public int CompareTo(DatabaseName other)
        {
            return other == null ? 1 : string.Compare(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Database list items are the same when their names are, whatever the case.
    /// </summary>
    internal sealed class DatabaseNameEqualityComparer : IEqualityComparer<DatabaseName>
    {
        public bool Equals(DatabaseName x, DatabaseName y)
        {
            return string.Equals(x == null ? null : x.Name, y == null ? null : y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(DatabaseName obj)
        {
            return obj == null || obj.Name == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name);
        }
    }
}
