/*
 * Checks the SQL login editor's SMO classes on an OpenConnection, so no server is needed. Logins,
 * users, roles and databases are set up in code or filled from one-row readers, and their CREATE
 * and ALTER scripts are compared statement by statement. The tests also check that every query
 * HelperCommand builds for three server versions is given exactly the parameters its text uses.
 * Further tests check that Fill reads columns under a Turkish culture, and where SqlBuilderRanges
 * splits batches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using GarteRen.WF.Controls.SMO;
using GarteRen.WF.Controls.SMO.Utils;
using GarteRen.WF.Controls.SQLCommandParser;
using Xunit;

namespace GarteRen.Tests.Sql
{
    // The SQL login editor's scripts without a server: the SMO classes build their queries and
    // their CREATE/ALTER scripts on an open connection that runs nothing.
    public class SmoScriptTests
    {
        [Fact]
        public void Login_Scripts_A_New_Sql_Login_With_Password_Roles_And_User_Mapping_Then_Its_Changes()
        {
            using (var server = new Server(new OpenConnection()))
            using (Login login = NewLogin(server))
            {
                // Here false asks for a creation script. The quote in "p'w" is doubled inside the
                // N'...' literal, and the "]" in the name is doubled inside brackets but not
                // inside string literals.
                string[] created = Flatten(login.GetScripts(false, null, "p'w", LoginCreateOptions.None, false, ScriptFormatOptions.None));
                // Only dbcreator is scripted as a server role. Public is skipped though it is
                // marked as a member, and sysadmin is not a member. The user and its db_datareader
                // role are scripted inside USE of their database, and the script ends with a
                // return to master.
                Assert.Equal(new[]
                {
                    "CREATE LOGIN [new]]login] WITH PASSWORD=N'p''w', DEFAULT_DATABASE = [master], DEFAULT_LANGUAGE = [us_english], CHECK_EXPIRATION = OFF, CHECK_POLICY = ON",
                    "ALTER LOGIN [new]]login] ENABLE" + Environment.NewLine,
                    "EXEC master.dbo.sp_addsrvrolemember @loginame = N'new]login', @rolename = N'dbcreator'",
                    "USE [Sales]]EU]",
                    "CREATE USER [new]]login] FOR LOGIN [new]]login] WITH DEFAULT_SCHEMA = [dbo]",
                    "EXEC dbo.sp_addrolemember N'db_datareader', N'new]login'",
                    "USE [master]"
                }, created);

                // MustChange adds MUST_CHANGE after the password, and true wraps CREATE in an IF
                // NOT EXISTS guard. Only the first statement is checked.
                string exists = Flatten(login.GetScripts(false, null, "x", LoginCreateOptions.MustChange, true, ScriptFormatOptions.None))[0];
                Assert.Equal("IF NOT EXISTS (SELECT * FROM sys.server_principals WHERE name = N'new]login')\r\n"
                    + "CREATE LOGIN [new]]login] WITH PASSWORD=N'x' MUST_CHANGE, DEFAULT_DATABASE = [master], DEFAULT_LANGUAGE = [us_english], CHECK_EXPIRATION = OFF, CHECK_POLICY = ON", exists);

                // As loaded from the server, then changed: only the differences are scripted.
                login.CreateCopy();
                // The mapped user needs its own copy as well. Without it, its unmapping could not
                // be compared with a loaded state.
                login.UsersMapped[0].CreateCopy();
                login.IsDisabled = true;
                login.Roles.Single(r => r.Name == "dbcreator").IsLoginMember = false;
                login.Roles.Single(r => r.Name == "sysadmin").IsLoginMember = true;
                login.UsersMapped[0].IsUserMapped = false;
                // Here true asks for an ALTER script. The statements are a new password, DISABLE,
                // a drop of dbcreator, an add of sysadmin, and a DROP USER run inside the user's
                // database.
                string[] altered = Flatten(login.GetScripts(true, null, "new", LoginCreateOptions.None, false, ScriptFormatOptions.None));
                Assert.Equal(new[]
                {
                    "ALTER LOGIN [new]]login] WITH PASSWORD=N'new'",
                    "ALTER LOGIN [new]]login] DISABLE" + Environment.NewLine,
                    "EXEC master.dbo.sp_dropsrvrolemember @loginame = N'new]login', @rolename = N'dbcreator'",
                    "EXEC master.dbo.sp_addsrvrolemember @loginame = N'new]login', @rolename = N'sysadmin'",
                    "USE [Sales]]EU]",
                    "DROP USER [new]]login]",
                    "USE [master]"
                }, altered);
            }
        }

        [Fact]
        public void Login_Scripts_Deny_And_Grant_Connect_For_A_Name_With_Braces()
        {
            using (var server = new Server(new OpenConnection()))
            using (var login = new Login(server, @"DOMAIN\{x}") { LoginType = LoginTypes.WindowsUser, DefaultDatabase = "master", Language = "us_english", DenyWindowsLogin = true })
            {
                // Null is passed as the password, since a Windows login needs none.
                string[] created = Flatten(login.GetScripts(false, null, null, LoginCreateOptions.None, false, ScriptFormatOptions.None));
                // DenyWindowsLogin is scripted as DENY CONNECT SQL between two USE [master]
                // statements. The braces and the backslash of the name stay as they are inside the
                // brackets.
                Assert.Contains("USE [master]\r\nDENY CONNECT SQL TO [DOMAIN\\{x}]\r\nUSE [master]", created);
            }
        }

        [Fact]
        public void User_Scripts_A_User_Without_Login_Then_Its_Rename_And_Default_Schema()
        {
            using (var server = new Server(new OpenConnection()))
            using (var database = new Database(server, "Sales"))
            using (var user = new User(database, "app") { UserType = UserTypes.NoLogin })
            {
                // A user of type NoLogin is created WITHOUT LOGIN, inside USE of its database.
                Assert.Equal(new[] { "USE [Sales]", "CREATE USER [app] WITHOUT LOGIN", "USE [master]" },
                    Flatten(user.GetScripts(false, false, ScriptFormatOptions.None)));

                // As loaded from the server, then renamed and given a default schema: each guard
                // asks for the name the user has when its statement runs.
                user.CreateCopy();
                user.Name = "app2";
                user.DefaultSchema = "sales";
                // The rename is scripted before the schema change, so the second ALTER already
                // uses the new name.
                Assert.Equal(new[]
                {
                    "USE [Sales]",
                    "IF  EXISTS (SELECT * FROM sys.database_principals WHERE name = N'app')\r\nALTER USER [app] WITH NAME = [app2]",
                    "IF  EXISTS (SELECT * FROM sys.database_principals WHERE name = N'app2')\r\nALTER USER [app2] WITH DEFAULT_SCHEMA = [sales]",
                    "USE [master]"
                }, Flatten(user.GetScripts(true, true, ScriptFormatOptions.None)));
            }
        }

        [Fact]
        public void Database_Reads_Its_Columns_Under_A_Turkish_Culture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // In tr-TR, "i" and "I" are not case pairs of each other, so column names such as "ID"
            // and "IsSystemObject" break culture-sensitive, case-insensitive matching. The test
            // checks that Fill still reads all three values.
            CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                using (var server = new Server(new OpenConnection()))
                using (var database = new Database(server, null))
                {
                    database.Fill(Row("Name", "Sales", "ID", 5, "IsSystemObject", false));
                    Assert.Equal(new object[] { "Sales", 5, false }, new object[] { database.Name, database.Id, database.IsSystemObject });
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Every_Query_Comes_From_The_Resources_With_The_Parameters_It_Uses()
        {
            // Every ScriptTypes value is paired with every ScriptLevels value, so any new enum
            // member is tried as well.
            var cases = new List<Tuple<ScriptTypes, ScriptLevels>>();
            foreach (ScriptTypes type in Enum.GetValues(typeof(ScriptTypes)))
            {
                foreach (ScriptLevels level in Enum.GetValues(typeof(ScriptLevels)))
                {
                    cases.Add(Tuple.Create(type, level));
                }
            }

            int built = 0;
            foreach (string version in new[] { "9.00.5000", "10.50.1600", "11.00.2100" })
            {
                var connection = new OpenConnection(version);
                foreach (var c in cases)
                {
                    DbCommand command;
                    try
                    {
                        // Each command is built for the object name "a" on a connection that
                        // reports the given server version.
                        command = HelperCommand.CreateCommand(connection, new CommandOptions { ScriptType = c.Item1, ScriptLevel = c.Item2, Name = "a" });
                    }
                    catch (NotImplementedException)
                    {
                        // NotImplementedException marks a pair with no query. It is skipped and
                        // not counted.
                        continue;
                    }

                    built++;
                    string text = command.CommandText;
                    Assert.False(string.IsNullOrWhiteSpace(text), c.ToString());
                    // The query text must hold no "--" comment.
                    Assert.DoesNotContain("--", text);
                    // A parameter is an "@name" not preceded by "@" or a word character, so "@@"
                    // system variables are left out. Names declared with DECLARE are local
                    // variables and are dropped too. The sorted distinct names must equal the
                    // sorted parameter names, so a used parameter that is not supplied fails, and
                    // so does a supplied one that is never used.
                    var used = Regex.Matches(text, @"(?<![@\w])@\w+").Cast<Match>().Select(m => m.Value)
                        .Where(name => !Regex.IsMatch(text, @"DECLARE\s+" + name + @"\b")).Distinct().OrderBy(n => n);
                    var given = command.Parameters.Cast<DbParameter>().Select(p => p.ParameterName).OrderBy(n => n);
                    Assert.True(used.SequenceEqual(given), c + " " + version + ": " + string.Join(",", used) + " / " + string.Join(",", given));
                }
            }

            // The total must be 3 × 38 = 114. A pair that starts or stops throwing
            // NotImplementedException changes the count and fails the test.
            Assert.Equal(3 * 38, built);
        }

        [Fact]
        public void Batches_Split_At_GO_And_USE_But_Not_At_Words_That_Begin_So()
        {
            // GO splits the text, and the spaces around it stay in the pieces.
            Assert.Equal(new[] { "select 1 ", " select 2" }, SqlBuilderRanges.GetBatches("select 1 GO select 2", false, false, false));
            // With these flags, USE and each GO end a batch, the line breaks are trimmed and the
            // trailing "-- c" comment is dropped. "user_name" and "users" begin with "use" but do
            // not split.
            Assert.Equal(new[] { "USE [Sales]", "CREATE USER [u] FOR LOGIN [u]", "select user_name() from users" },
                SqlBuilderRanges.GetBatches("USE [Sales]\r\nGO\r\nCREATE USER [u] FOR LOGIN [u]\r\nGO\r\nselect user_name() from users -- c\r\n", true, false, true));
        }

        /// <summary>
        /// Builds a SQL login as the editor would load it. Its server roles and the database roles
        /// of its one mapped user are filled through Fill from one-row readers.
        /// </summary>
        private static Login NewLogin(Server server)
        {
            var login = new Login(server, "new]login")
            {
                LoginType = LoginTypes.SqlLogin,
                DefaultDatabase = "master",
                Language = "us_english",
                EnforcePasswordPolicy = true,
                EnforcePasswordExpiration = false,
                IsDisabled = false
            };
            // As the server's query gives them (MSSQL_GetServerRolesLogin*).
            int id = 2;
            // The ids start at 2 and go up by one for each role, so public, dbcreator and sysadmin
            // get 2, 3 and 4.
            foreach (var role in new[] { Tuple.Create("public", true), Tuple.Create("dbcreator", true), Tuple.Create("sysadmin", false) })
            {
                var serverRole = new ServerRole(server, null);
                serverRole.Fill(Row("Name", role.Item1, "ID", id++, "IsLoginMember", role.Item2));
                login.Roles.Add(serverRole);
            }

            // The "]" in the database name is what makes the expected USE read [Sales]]EU].
            var database = new Database(server, "Sales]EU");
            var user = new User(database, "new]login") { IsUserMapped = true, LoginName = "new]login", UserType = UserTypes.WinUserWinGroupSqlLogin, DefaultSchema = "dbo" };
            foreach (var role in new[] { Tuple.Create("public", 0), Tuple.Create("db_datareader", 16390) })
            {
                var databaseRole = new DatabaseRole(database, null);
                // Public is a member here too, but only db_datareader appears in the expected
                // scripts.
                databaseRole.Fill(Row("Name", role.Item1, "ID", role.Item2, "IsUserMember", true));
                user.Roles.Add(databaseRole);
            }
            login.UsersMapped.Add(user);
            return login;
        }

        /// <summary>
        /// Takes names at even positions and values at odd ones. For example, Row("Name", "Sales",
        /// "ID", 5) gives a string column Name and an int column ID. Each column's type comes from
        /// its value, so a null value throws. The reader is moved onto its single row so that Fill
        /// can read it at once.
        /// </summary>
        private static DbDataReader Row(params object[] namesAndValues)
        {
            var table = new DataTable();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                table.Columns.Add((string)namesAndValues[i], namesAndValues[i + 1].GetType());
            }

            table.Rows.Add(namesAndValues.Where((value, i) => i % 2 == 1).ToArray());
            DbDataReader reader = table.CreateDataReader();
            reader.Read();
            return reader;
        }

        /// <summary>
        /// Joins the statements of all groups in order, so a test can compare one flat array.
        /// </summary>
        private static string[] Flatten(ScriptsOrganizer scripts)
        {
            return scripts.SelectMany(group => group).ToArray();
        }
    }
}
