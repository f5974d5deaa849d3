using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// An item of the server list of the SqlConnectionDialog: an instance found on the machine or
    /// the network, one the user entered (UserElement), or the "search server" item.
    /// </summary>
    [DataContract]
    public class ServerName : IComparable<ServerName>
    {
        public ServerName(ServerInstanceInfo serverInstanceInfo)
            : this(serverInstanceInfo.ServerNameInstanceName, false, false)
        {
        }

        public ServerName(string name, bool isSearchServerText, bool userElement)
        {
            Name = name;
            IsSearchServerText = isSearchServerText;
            UserElement = userElement;
        }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// True for the item that, chosen, searches the network for servers.
        /// </summary>
        [DataMember]
        public bool IsSearchServerText { get; set; }

        /// <summary>
        /// True for a server the user entered: a refresh of the list keeps it.
        /// </summary>
        [DataMember]
        public bool UserElement { get; set; }

        public int CompareTo(ServerName other)
        {
            return other == null ? 1 : string.Compare(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Server list items are the same when their names are, whatever the case.
    /// </summary>
    internal sealed class ServerNameEqualityComparer : IEqualityComparer<ServerName>
    {
        public bool Equals(ServerName x, ServerName y)
        {
            return string.Equals(x == null ? null : x.Name, y == null ? null : y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(ServerName obj)
        {
            return obj == null || obj.Name == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name);
        }
    }
}
