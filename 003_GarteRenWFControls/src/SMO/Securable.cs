/*
 * Holds one permission of one database user and loads all the permissions of a user. GetSecurables
 * builds a UserSecurable command for the user's name and runs it on the user's connection. It
 * switches that connection to the user's database for the duration of the read and hands the
 * reader to ExecuteReader. Each row's columns are copied by name in Fill. IncludeExists writes a
 * guard that tests whether the user exists, not the permission, and Cleaner drops the user
 * reference after the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GarteRen.WF.Controls.SMO.Base;
using GarteRen.WF.Controls.SMO.Utils;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// One permission that a database user holds on one securable (sys.database_permissions).
    /// </summary>
    [Serializable]
    internal sealed class Securable : CommandBase
    {
        /// <summary>
        /// The command shares the user's connection, so the permission rows are read in the same
        /// session that the user object works on.
        /// </summary>
        internal Securable(User user)
            : base(user.Connection)
        {
            User = user;
        }

        /// <summary>
        /// The base cleanup runs first, while User is still set.
        /// </summary>
        protected override void Cleaner()
        {
            base.Cleaner();
            User = null;
        }

        internal override void Fill(DbDataReader dr)
        {
            // Columns are matched by name, not position, so their order in the result set does not
            // matter.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Names are lowercased with the invariant culture, so "Schema" and "SCHEMA" both
                // reach the same case.
                switch (dr.GetName(i).ToLowerInvariant())
                {
                    case "securableclass":
                        // A NULL column gives a null property instead of a cast failure.
                        SecurableClass = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "schema":
                        Schema = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "name":
                        Name = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "permission":
                        Permission = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "state":
                        State = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "grantor":
                        Grantor = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    default:
                        // Any column outside these six throws MissingFieldException, so the
                        // statement behind UserSecurable and this switch must change together.
                        throw new MissingFieldException(GetType().FullName, dr.GetName(i));
                }
            }
        }

        protected override string IncludeExists(bool addNot)
        {
            // With addNot true and user O'Neil this gives IF NOT EXISTS (SELECT * FROM
            // sys.database_principals WHERE name = N'O''Neil'); with false the first placeholder
            // is left empty.
            return string.Format(InvariantCulture, Scripts.INCLUDE_EXISTS_USER90, addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(User.Name));
        }

        /// <summary>
        /// Reads the permissions of the user, in the user's database.
        /// </summary>
        internal static void GetSecurables(User user, ICollection<Securable> items)
        {
            // A null user name becomes an empty string before it reaches the command options.
            CommandOptions options = new CommandOptions
            {
                ScriptType = ScriptTypes.UserSecurable,
                ScriptLevel = ScriptLevels.Standard,
                AllObjects = false,
                Name = user.Name ?? string.Empty,
                Name2 = string.Empty,
                WithoutSystemObjects = false
            };

            using (DbCommand cmd = HelperCommand.CreateCommand(user.Connection, options))
            {
                // The context changer is disposed before the command, so the database is switched
                // only while the reader runs.
                using (new DatabaseContextChanger(user, user.DatabaseName))
                {
                    ExecuteReader(cmd, items, user);
                }
            }
        }

        public User User { get; private set; }
        /// <summary>The class of the securable: DATABASE, OBJECT_OR_COLUMN, SCHEMA, ...</summary>
        public string SecurableClass { get; private set; }
        public string Schema { get; private set; }
        public string Name { get; private set; }
        public string Permission { get; private set; }
        /// <summary>GRANT, GRANT_WITH_GRANT_OPTION, DENY or REVOKE.</summary>
        public string State { get; private set; }
        public string Grantor { get; private set; }
    }
}
