using System;
using GarteRen.WF.Controls.SMO.Base;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// What can be granted permissions and be a member of roles.
    /// </summary>
    internal interface IToPrincipal
    {
        string Name { get; set; }
    }

    /// <summary>
    /// A principal of a database (a user), on the connection of its database.
    /// </summary>
    [Serializable]
    internal abstract class Principal : CommandBase, IToPrincipal
    {
        private string _principalName;

        internal Principal(Database database, string name)
            : base(database.Connection)
        {
            _principalName = name;
        }

        string IToPrincipal.Name
        {
            get { return _principalName; }
            set { _principalName = value; }
        }
    }
}
