/*
 * Models a single server login and produces the T-SQL that reads, creates, alters, drops, enables
 * or disables it, changes its password and manages its role memberships, credentials and mapped
 * database users. Fill sets the properties from a reader row, and the Load methods fill the Roles,
 * Credentials and UsersMapped lists. For an alter, CreateCopy takes a snapshot before edits.
 * GetScripts then compares the object with that snapshot so that only changed options are
 * scripted, and it groups the statements into ordered batches. The static helpers build a
 * temporary Login that carries only a name, run one operation on it and dispose it.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Data.Common;
using GarteRen.WF.Controls.Collections;
using GarteRen.WF.Collections;
using GarteRen.WF.Controls.Collections.Generic;
using GarteRen.WF.Controls.SMO.Utils;
using GarteRen.WF.Controls.SMO.Base;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// The two fields marked NonSerialized below, the mapped users and the snapshot, are left out
    /// whenever an instance is serialized.
    /// </summary>
    [Serializable]
    internal sealed class Login : CommandBase
    {
        /// <summary>
        /// Starts with a null name, so Name must be set, for example by Fill, before any script
        /// that uses it is built.
        /// </summary>
        internal Login(Server server) : this(server, null) { }

        /// <summary>
        /// The base receives server.Connection, so a null server throws NullReferenceException
        /// before the body runs.
        /// </summary>
        public Login(Server server, string name)
            : base(server.Connection)
        {
            Server = server;
            Name = name;
        }

        /// <summary>
        /// Disposes every role, credential and mapped user, plus the snapshot, and then sets each
        /// of these references to null. After cleanup, Roles, Credentials, UsersMapped and Copy all
        /// return null. Server is cleared only after the base cleanup has run.
        /// </summary>
        protected override void Cleaner()
        {
            if (Roles != null)
            {
                foreach (ServerRole item in Roles) item.Dispose();
                Roles.Clear();
                Roles = null;
            }
            if (Credentials != null)
            {
                foreach (Credential item in Credentials) item.Dispose();
                Credentials.Clear();
                Credentials = null;
            }
            if (UsersMapped != null)
            {
                foreach (User item in UsersMapped) item.Dispose();
                UsersMapped.Clear();
                UsersMapped = null;
            }
            if (_loginCopy != null)
            {
                _loginCopy.Dispose();
                _loginCopy = null;
            }

            base.Cleaner();
            this.Server = null;
        }

        private Server _server;
        public Server Server
        {
            get { return _server; }
            private set { _server = value; }
        }

        /// <summary>
        /// Matches each column to a property by its lower-cased name, so "Name" and "NAME" both set
        /// Name. A column the switch does not know throws MissingFieldException, so the query must
        /// return only these columns. A database null becomes a null property value, except for
        /// logintype.
        /// </summary>
        internal override void Fill(DbDataReader dr)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                switch (dr.GetName(i).ToLowerInvariant())
                {
                    case "name":
                        Name = dr.IsDBNull(i) ? null : dr.GetString(i);
                        continue;
                    case "language":
                        Language = dr.IsDBNull(i) ? null : dr.GetString(i);
                        continue;
                    case "languagealias":
                        LanguageAlias = dr.IsDBNull(i) ? null : dr.GetString(i);
                        continue;
                    case "defaultdatabase":
                        DefaultDatabase = dr.IsDBNull(i) ? null : dr.GetString(i);
                        continue;
                    case "denywindowslogin":
                        DenyWindowsLogin = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        continue;
                    case "logintype":
                        // logintype has no null check, so the column must always hold a value.
                        // Enum.ToObject does not validate its input, so an integer that no
                        // LoginTypes member uses still becomes an unnamed enum value.
                        LoginType = (LoginTypes)Enum.ToObject(typeof(LoginTypes), dr.GetInt32(i));
                        continue;
                    case "windowsloginaccesstype":
                        WindowsLoginAccessType = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                        continue;
                    case "hasaccess":
                        HasAccess = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        continue;
                    case "sid":
                        // The varbinary SID is converted element by element into nullable bytes.
                        // For example, bytes 0x01 0x05 become the byte?[] {1, 5}.
                        Sid = dr.IsDBNull(i) ? null : Array.ConvertAll((byte[])dr.GetValue(i), value => (byte?)value);
                        continue;
                    case "enforcepasswordpolicy":
                        EnforcePasswordPolicy = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        continue;
                    case "enforcepasswordexpiration":
                        EnforcePasswordExpiration = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        continue;
                    case "createdate":
                        CreateDate = dr.IsDBNull(i) ? (DateTime?)null : dr.GetDateTime(i);
                        continue;
                    case "datelastmodified":
                        DateLastModified = dr.IsDBNull(i) ? (DateTime?)null : dr.GetDateTime(i);
                        continue;
                    case "islocked":
                        IsLocked = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        continue;
                    case "ispasswordexpired":
                        IsPasswordExpired = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        continue;
                    case "mustchangepassword":
                        MustChangePassword = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        continue;
                    case "id":
                        Id = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                        continue;
                    case "credential":
                        Credential = dr.IsDBNull(i) ? null : dr.GetString(i);
                        continue;
                    case "certificate":
                        Certificate = dr.IsDBNull(i) ? null : dr.GetString(i);
                        continue;
                    case "asymmetrickey":
                        AsymmetricKey = dr.IsDBNull(i) ? null : dr.GetString(i);
                        continue;
                    case "isdisabled":
                        IsDisabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        continue;
                    case "issystemobject":
                        IsSystemObject = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        continue;
                    default:
                        // Any column not handled above stops the fill with MissingFieldException,
                        // which names this type and the column.
                        throw new MissingFieldException(GetType().FullName, dr.GetName(i));
                }
            }
        }

        /// <summary>
        /// Picks the INCLUDE_EXISTS_LOGIN80 template for servers with a major version below 9 and
        /// the 90 template otherwise. The first placeholder receives "NOT" when addNot is true and
        /// an empty string when it is false. The second receives the login name as a SQL string
        /// literal.
        /// </summary>
        protected override string IncludeExists(bool addNot)
        {
            if (ServerVersion.Major < 9)
            {
                return string.Format(CultureInfo.InvariantCulture,
                    Scripts.INCLUDE_EXISTS_LOGIN80,
                    addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(Name));
            }

            return string.Format(CultureInfo.InvariantCulture,
                Scripts.INCLUDE_EXISTS_LOGIN90,
                addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(Name));
        }

        /// <summary>
        /// Builds the ordered batches used for a create or an alter: first the rename, password and
        /// login statements, then the role membership changes, then one or more batches for each
        /// mapped user. Empty batches are left out. When alter is true, Copy is read right away, so
        /// CreateCopy must have run first; otherwise Copy.Name throws NullReferenceException.
        /// </summary>
        internal ScriptsOrganizer GetScripts(bool alter, string oldPassword, string newPassword, LoginCreateOptions options, bool includeExists, ScriptFormatOptions scriptFormatOptions)
        {
            try
            {
                ScriptsOrganizer result = new ScriptsOrganizer();
                SqlScripts scripts_create_alter = new SqlScripts(true);
                SqlScripts scripts_roles = new SqlScripts(false);
                string script = "";

                string fullQUseMaster = null;
                string fullQUseDB = null;

                // Holds the alter-or-create choice for each user; the loop resets it to alter for
                // every user before deciding.
                bool alterUser = alter;

                // The rename is scripted first because every later ALTER LOGIN statement uses the
                // new Name.
                if (alter && Name != Copy.Name)
                {
                    script = ScriptRename(Copy.Name, Name, includeExists);
                    script = FormatScript(script, scriptFormatOptions);
                    scripts_create_alter.Add(script);
                }

                if (LoginType == LoginTypes.SqlLogin)
                {
                    if (alter)
                    {
                        // Reads the two flags out of the options bit mask; any other bits are
                        // ignored here.
                        bool isHashed = (options & LoginCreateOptions.IsHashed) != 0;
                        bool mustChange = (options & LoginCreateOptions.MustChange) != 0;

                        // Handles the case where the lock was cleared: the loaded snapshot was
                        // locked and the current value is not. This path needs a new password,
                        // even when Alter is called without one. ScriptPasswordOptions gives
                        // MUST_CHANGE priority over UNLOCK, so the unlock goes in one statement
                        // and MUST_CHANGE in a second.
                        if (IsLocked != null && IsLocked == false && Copy.IsLocked != null && Copy.IsLocked == true)
                        {
                            if (newPassword == null) throw new ArgumentNullException("newPassword");
                            script = ScriptPasswordOptions(alter, Name, newPassword, null, isHashed, false, true);
                            script = FormatScript(script, scriptFormatOptions);
                            scripts_create_alter.Add(script);

                            if (mustChange)
                            {
                                script = ScriptPasswordOptions(alter, Name, newPassword, null, isHashed, mustChange, false);
                                script = FormatScript(script, scriptFormatOptions);
                                scripts_create_alter.Add(script);
                            }
                        }
                        else
                        {
                            // When there is no unlock, the password changes only if newPassword is
                            // non-empty. An empty oldPassword is passed as null so that no
                            // OLD_PASSWORD='' clause is written.
                            if (!string.IsNullOrEmpty(newPassword))
                            {
                                if (!string.IsNullOrEmpty(oldPassword))
                                {
                                    script = ScriptPasswordOptions(alter, Name, newPassword, oldPassword, isHashed, mustChange, false);
                                    script = FormatScript(script, scriptFormatOptions);
                                    scripts_create_alter.Add(script);
                                }
                                else
                                {
                                    script = ScriptPasswordOptions(alter, Name, newPassword, null, isHashed, mustChange, false);
                                    script = FormatScript(script, scriptFormatOptions);
                                    scripts_create_alter.Add(script);
                                }
                            }
                        }
                    }
                    else
                    {
                        // On create, the password and hash flag are stored in fields that
                        // ScriptCreateAlter reads when it builds the PASSWORD clause; the finally
                        // block clears them. MustChangePassword keeps the flag from the options
                        // after success.
                        if (newPassword == null) throw new ArgumentNullException("newPassword");
                        _password = newPassword;
                        _passwordIsHashed = (options & LoginCreateOptions.IsHashed) != 0;
                        MustChangePassword = (options & LoginCreateOptions.MustChange) != 0;
                    }
                }

                // Adds the CREATE or ALTER LOGIN statement and the separate credential,
                // connect-permission and enable/disable statements.
                scripts_create_alter.AddRange(ScriptCreateAlter(includeExists, alter, false, scriptFormatOptions));

                // The public role is skipped because every login belongs to it, and its membership
                // cannot be added or dropped. Role names are compared in lower case, so "Public"
                // is skipped too.
                IEnumerable<ServerRole> all_roles = Roles.Where(item => item.Name.ToLower() != "public");

                if (alter)
                {
                    foreach (ServerRole role in all_roles)
                    {
                        // Single throws unless the snapshot has exactly one role with the same Id.
                        // Roles and Copy.Roles must therefore be loaded with the same set of
                        // roles.
                        ServerRole role_copy = Copy.Roles.Single(item => item.Id == role.Id);
                        // A null membership counts as false. A statement is written only when
                        // membership differs from the snapshot: true adds the login to the role,
                        // false removes it.
                        if (role.IsLoginMember.GetValueOrDefault(false) != role_copy.IsLoginMember.GetValueOrDefault(false))
                        {
                            if (role.IsLoginMember.GetValueOrDefault(false))
                            {
                                script = ScriptAddToRole(role.Name, includeExists);
                                script = FormatScript(script, scriptFormatOptions);
                                scripts_roles.Add(script);
                            }
                            else
                            {
                                script = ScriptDropFromRole(role.Name, includeExists);
                                script = FormatScript(script, scriptFormatOptions);
                                scripts_roles.Add(script);
                            }
                        }
                    }
                }
                else
                {
                    // A new login is added to every role marked as a member; roles with a false or
                    // null flag are left alone.
                    foreach (ServerRole role in all_roles.Where(item => item.IsLoginMember.GetValueOrDefault(false)))
                    {
                        script = ScriptAddToRole(role.Name, includeExists);
                        script = FormatScript(script, scriptFormatOptions);
                        scripts_roles.Add(script);
                    }
                }

                // Login statements come before role changes, so the role scripts run against a
                // login that already exists.
                if (scripts_create_alter.Count > 0) result.Add(scripts_create_alter);
                if (scripts_roles.Count > 0) result.Add(scripts_roles);

                // When altering, users without a Copy are skipped. When creating, every user in
                // the list is considered.
                foreach (User user in UsersMapped)
                {
                    if (!alter || user.Copy != null)
                    {
                        alterUser = alter;

                        // Only a change in the mapping flag between the snapshot and now triggers
                        // this path: an unmapped user is dropped, a newly mapped one is created.
                        if (alter && user.Copy.IsUserMapped.GetValueOrDefault(false) != user.IsUserMapped.GetValueOrDefault(false))
                        {
                            if (!user.IsUserMapped.GetValueOrDefault(false))
                            {
                                SqlScripts scriptsUserDrop = new SqlScripts(false);

                                script = user.ScriptDrop(includeExists);
                                script = FormatScript(script, scriptFormatOptions);

                                // When GetUse returns true, the drop is wrapped between the two
                                // statements it gives back, in the order master statement, drop,
                                // database statement. Otherwise the drop statement goes alone.
                                if (user.GetUse(scriptFormatOptions, out fullQUseMaster, out fullQUseDB))
                                {
                                    scriptsUserDrop.Add(fullQUseMaster);
                                    scriptsUserDrop.Add(script);
                                    scriptsUserDrop.Add(fullQUseDB);
                                }
                                else
                                {
                                    scriptsUserDrop.Add(script);
                                }

                                result.Add(scriptsUserDrop);
                                // A dropped user gets no further scripts.
                                continue;
                            }

                            // A user who was unmapped and is now mapped must be created, not
                            // altered, so the create path is forced for this user.
                            alterUser = false;
                        }

                        // Only users that are mapped at this point produce scripts, and only their
                        // non-empty batches are kept.
                        if (user.IsUserMapped.GetValueOrDefault(false))
                        {
                            SqlScripts[] scriptsUser = user.GetScripts(alterUser, includeExists, scriptFormatOptions);
                            foreach (SqlScripts item in scriptsUser)
                            {
                                if (item.Count > 0)
                                {
                                    result.Add(item);
                                }
                            }
                        }
                    }
                }

                return result;
            }
            catch
            {
                // A failure resets MustChangePassword to null, so a flag taken from the options on
                // create does not stay behind.
                MustChangePassword = null;
                throw;
            }
            finally
            {
                // Whatever the outcome, the stored password and hash flag are cleared, so the
                // password is not kept on the object after scripting.
                _password = null;
                _passwordIsHashed = false;
            }
        }

        /// <summary>
        /// Builds a list of separate statements in this order: the main CREATE or ALTER LOGIN
        /// statement, the credential statement for non-SQL logins, the credential drop and add,
        /// GRANT or DENY CONNECT, and ENABLE or DISABLE. On create, each option is written when it
        /// is set; on alter, only when it differs from Copy. The result may be empty.
        /// </summary>
        string[] ScriptCreateAlter(bool includeExists, bool alter, bool unlock, ScriptFormatOptions scriptFormatOptions)
        {
            List<string> result = new List<string>();

            StringBuilder sb = new StringBuilder();
            string scriptLogin = "";

            // DEFAULT_DATABASE and DEFAULT_LANGUAGE apply only to SQL and Windows logins. For
            // certificate and key logins the builder is still empty after this block.
            if (LoginType == LoginTypes.SqlLogin || LoginType == LoginTypes.WindowsUser || LoginType == LoginTypes.WindowsGroup)
            {
                // Setting an empty default database writes nothing, even on alter, because the
                // empty check comes before the comparison with the snapshot.
                if (!string.IsNullOrEmpty(DefaultDatabase) && (!alter || (alter && ObjectEx.NullToEmpty(DefaultDatabase) != ObjectEx.NullToEmpty(Copy.DefaultDatabase))))
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture,
                        "DEFAULT_DATABASE = {0}",
                        SqlSmoObject.MakeSqlBraket(DefaultDatabase));
                }

                if (!string.IsNullOrEmpty(Language) && (!alter || (alter && ObjectEx.NullToEmpty(Language) != ObjectEx.NullToEmpty(Copy.Language))))
                {
                    // Each option after the first gets a ", " separator, so the list reads like
                    // "DEFAULT_DATABASE = <db>, DEFAULT_LANGUAGE = <lang>".
                    if (sb.Length > 0) sb.Append(", ");
                    sb.AppendFormat(CultureInfo.InvariantCulture,
                        "DEFAULT_LANGUAGE = {0}",
                        SqlSmoObject.MakeSqlBraket(Language));
                }
            }

            if (LoginType == LoginTypes.SqlLogin)
            {
                // On create, the PASSWORD fragment is put at the front. It is followed by ", "
                // when other options are already present and by " " when none are. For example,
                // "PASSWORD=<p> HASHED" plus an existing "DEFAULT_DATABASE = <db>" gives
                // "PASSWORD=<p> HASHED, DEFAULT_DATABASE = <db>". A null stored password makes
                // ScriptPasswordOptions throw ArgumentNullException.
                if (!alter)
                {
                    scriptLogin = ScriptPasswordOptions(alter, Name, _password, _oldPassword, _passwordIsHashed, MustChangePassword.GetValueOrDefault(false), unlock);

                    if (scriptLogin.Length > 0)
                    {
                        scriptLogin += sb.Length > 0 ? ", " : " ";
                        sb.Insert(0, scriptLogin);
                    }

                    scriptLogin = null;
                }

                // The SID is written only on create, as a hex literal with the dashes from
                // BitConverter removed. For example, bytes 01 AB become "01-AB" and then "0x01AB".
                // An empty array gives just "0x".
                if (!alter && Sid != null)
                {
                    if (sb.Length > 0) sb.Append(", ");
                    scriptLogin = "0x";
                    byte[] data = ArrayEx.Convert(Sid);
                    if (data.Length > 0) scriptLogin += BitConverter.ToString(data).Replace("-", "");
                    sb.AppendFormat(CultureInfo.InvariantCulture, "SID = {0}", scriptLogin);
                }

                // The expiration, policy and credential options are written only for servers with
                // a major version of 9 or higher.
                if (ServerVersion.Major >= 9)
                {
                    // When CHECK_EXPIRATION is set, it is written on create or when it changed.
                    // When it is unset on a create that uses MUST_CHANGE, it is forced ON, because
                    // MUST_CHANGE requires both CHECK_EXPIRATION and CHECK_POLICY to be on.
                    if (EnforcePasswordExpiration != null)
                    {
                        if (alter == false || (alter && EnforcePasswordExpiration != Copy.EnforcePasswordExpiration))
                        {
                            if (sb.Length > 0) sb.Append(", ");
                            sb.AppendFormat(CultureInfo.InvariantCulture, "CHECK_EXPIRATION = {0}", BoolToOnOff(EnforcePasswordExpiration.Value));
                        }
                    }
                    else
                    {
                        if (!alter)
                        {
                            if (MustChangePassword.GetValueOrDefault(false))
                            {
                                if (sb.Length > 0) sb.Append(", ");
                                sb.AppendFormat(CultureInfo.InvariantCulture, "CHECK_EXPIRATION = ON");
                            }
                        }
                    }

                    // CHECK_POLICY follows the same rule as CHECK_EXPIRATION above, including the
                    // forced ON when a new login uses MUST_CHANGE.
                    if (EnforcePasswordPolicy != null)
                    {
                        if (alter == false || (alter && EnforcePasswordPolicy != Copy.EnforcePasswordPolicy))
                        {
                            if (sb.Length > 0) sb.Append(", ");
                            sb.AppendFormat(CultureInfo.InvariantCulture, "CHECK_POLICY = {0}", BoolToOnOff(EnforcePasswordPolicy.Value));
                        }
                    }
                    else
                    {
                        if (!alter)
                        {
                            if (MustChangePassword.GetValueOrDefault(false))
                            {
                                if (sb.Length > 0) sb.Append(", ");
                                sb.AppendFormat(CultureInfo.InvariantCulture, "CHECK_POLICY = ON");
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(Credential))
                    {
                        if (!alter || (alter && ObjectEx.NullToEmpty(Credential) != ObjectEx.NullToEmpty(Copy.Credential)))
                        {
                            if (sb.Length > 0) sb.Append(", ");
                            sb.AppendFormat(CultureInfo.InvariantCulture,
                                "CREDENTIAL = {0}",
                                SqlSmoObject.MakeSqlBraket(Credential));
                        }
                    }
                    else
                    {
                        // A credential that was removed during an alter is written as NO
                        // CREDENTIAL.
                        if (alter && ObjectEx.NullToEmpty(Credential) != ObjectEx.NullToEmpty(Copy.Credential))
                        {
                            if (sb.Length > 0) sb.Append(", ");
                            sb.AppendFormat(CultureInfo.InvariantCulture,
                                "NO CREDENTIAL");
                        }
                    }
                }

                // Only create needs the "WITH " prefix here; an alter gets "ALTER LOGIN <name>
                // WITH " added below.
                if (!alter && sb.Length > 0)
                {
                    sb.Insert(0, "WITH ");
                }
            }
            else
            {
                // A new Windows login becomes "FROM WINDOWS WITH DEFAULT_DATABASE = ..." when
                // options exist and just "FROM WINDOWS" when none do. On alter, only the changed
                // default database and language remain.
                if (LoginType == LoginTypes.WindowsUser || LoginType == LoginTypes.WindowsGroup)
                {
                    if (!alter)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Insert(0, "FROM WINDOWS WITH ");
                        }
                        else
                        {
                            sb.Append("FROM WINDOWS");
                        }
                    }
                }
                else if (LoginType == LoginTypes.Certificate)
                {
                    // Certificate and asymmetric-key logins can only be created from their source.
                    // If the source name is empty, the builder stays empty and no CREATE statement
                    // is written at all.
                    if (!alter)
                    {
                        if (!string.IsNullOrEmpty(Certificate))
                        {
                            sb.AppendFormat(CultureInfo.InvariantCulture,
                                "FROM CERTIFICATE {0}",
                                SqlSmoObject.MakeSqlBraket(Certificate));
                        }
                    }
                }
                else if (LoginType == LoginTypes.AsymmetricKey)
                {
                    if (!alter)
                    {
                        if (!string.IsNullOrEmpty(AsymmetricKey))
                        {
                            sb.AppendFormat(CultureInfo.InvariantCulture,
                                "FROM ASYMMETRIC KEY {0}",
                                SqlSmoObject.MakeSqlBraket(AsymmetricKey));
                        }
                    }
                }
            }

            // If no option was collected, no main statement is written. For example, an alter
            // where only the language changed gives "ALTER LOGIN <name> WITH DEFAULT_LANGUAGE =
            // <lang>".
            if (sb.Length > 0)
            {
                if (alter)
                {
                    sb.Insert(0, string.Format(CultureInfo.InvariantCulture,
                        "ALTER LOGIN {0} WITH ",
                        SqlSmoObject.MakeSqlBraket(Name)));
                    IncludeExists(sb, includeExists, false);
                }
                else
                {
                    sb.Insert(0, string.Format(CultureInfo.InvariantCulture,
                        "CREATE LOGIN {0} ",
                        SqlSmoObject.MakeSqlBraket(Name)));
                    // The create statement is the only call in this method that passes true as the
                    // last IncludeExists argument; every other call passes false.
                    IncludeExists(sb, includeExists, true);
                }

                scriptLogin = FormatScript(sb.ToString(), scriptFormatOptions);
                result.Add(scriptLogin);
            }

            sb.Clear();

            // For logins that are not SQL logins, the credential is set with a separate ALTER
            // LOGIN statement after the create. Windows logins get it only on servers with a major
            // version above 9.
            if (LoginType != LoginTypes.SqlLogin)
            {
                if (ServerVersion.Major > 9 || (LoginType != LoginTypes.WindowsUser && LoginType != LoginTypes.WindowsGroup))
                {
                    if (!alter)
                    {
                        if (!string.IsNullOrEmpty(Credential))
                        {
                            sb.AppendFormat(CultureInfo.InvariantCulture,
                                "ALTER LOGIN {0} WITH CREDENTIAL = {1}",
                                SqlSmoObject.MakeSqlBraket(Name),
                                SqlSmoObject.MakeSqlBraket(Credential));
                            IncludeExists(sb, includeExists, false);
                            scriptLogin = FormatScript(sb.ToString(), scriptFormatOptions);
                            result.Add(scriptLogin);
                        }
                    }
                    else
                    {
                        // On alter, a changed credential is set to the new value, or to NO
                        // CREDENTIAL when it was cleared.
                        if (alter && ObjectEx.NullToEmpty(Credential) != ObjectEx.NullToEmpty(Copy.Credential))
                        {
                            if (!string.IsNullOrEmpty(Credential))
                            {
                                sb.AppendFormat(CultureInfo.InvariantCulture,
                                    "ALTER LOGIN {0} WITH CREDENTIAL = {1}",
                                    SqlSmoObject.MakeSqlBraket(Name),
                                    SqlSmoObject.MakeSqlBraket(Credential));
                            }
                            else
                            {
                                sb.AppendFormat(CultureInfo.InvariantCulture,
                                    "ALTER LOGIN {0} WITH NO CREDENTIAL",
                                    SqlSmoObject.MakeSqlBraket(Name));
                            }
                            IncludeExists(sb, includeExists, false);
                            scriptLogin = FormatScript(sb.ToString(), scriptFormatOptions);
                            result.Add(scriptLogin);
                        }
                    }
                }
            }

            sb.Clear();

            // CredentialAdd is handled on create, or on alter when it differs from the snapshot.
            // On alter the old credential is dropped before the new one is added. For example,
            // changing "A" to "B" gives DROP CREDENTIAL A and then ADD CREDENTIAL B, while
            // changing "A" to "" gives only the drop.
            if (!alter || (alter && ObjectEx.NullToEmpty(CredentialAdd) != ObjectEx.NullToEmpty(Copy.CredentialAdd)))
            {
                if (ServerVersion.Major > 9 || (LoginType != LoginTypes.WindowsUser && LoginType != LoginTypes.WindowsGroup))
                {
                    if (alter && !string.IsNullOrEmpty(Copy.CredentialAdd))
                    {
                        sb.AppendFormat(CultureInfo.InvariantCulture,
                            "ALTER LOGIN {0} DROP CREDENTIAL {1}",
                            SqlSmoObject.MakeSqlBraket(Name),
                            SqlSmoObject.MakeSqlBraket(Copy.CredentialAdd));
                        IncludeExists(sb, includeExists, false);
                        scriptLogin = FormatScript(sb.ToString(), scriptFormatOptions);
                        result.Add(scriptLogin);
                    }
                    sb.Clear();
                    if (!string.IsNullOrEmpty(CredentialAdd))
                    {
                        sb.AppendFormat(CultureInfo.InvariantCulture,
                            "ALTER LOGIN {0} ADD CREDENTIAL {1}",
                            SqlSmoObject.MakeSqlBraket(Name),
                            SqlSmoObject.MakeSqlBraket(CredentialAdd));
                        IncludeExists(sb, includeExists, false);
                        scriptLogin = FormatScript(sb.ToString(), scriptFormatOptions);
                        result.Add(scriptLogin);
                    }
                }
            }

            // A null value writes nothing. The GRANT or DENY statement is not passed through
            // FormatScript here; ScriptDenyWindowsLogin applies the GO option itself.
            if (DenyWindowsLogin != null)
            {
                if (alter == false || (alter && DenyWindowsLogin != Copy.DenyWindowsLogin))
                {
                    scriptLogin = ScriptDenyWindowsLogin(includeExists, scriptFormatOptions);
                    result.Add(scriptLogin);
                }
            }

            sb.Clear();

            // ENABLE or DISABLE is written only when the value is known, and on alter only when it
            // changed. The disable and enable helpers are called with false, and the includeExists
            // choice is applied afterwards to the whole builder.
            if (IsDisabled != null)
            {
                if (alter == false || (alter && IsDisabled != Copy.IsDisabled))
                {
                    if (IsDisabled.Value)
                    {
                        sb.AppendLine(ScriptDisable(false));
                    }
                    else
                    {
                        sb.AppendLine(ScriptEnable(false));
                    }

                    IncludeExists(sb, includeExists, false);
                    scriptLogin = FormatScript(sb.ToString(), scriptFormatOptions);
                    result.Add(scriptLogin);
                }
            }

            sb.Clear();

            return result.ToArray();
        }

        /// <summary>
        /// Filled by LoadRoles; GetScripts compares each role's IsLoginMember flag with the
        /// matching role in Copy.Roles, matched by Id.
        /// </summary>
        SortableBindingList<ServerRole> _roles = new SortableBindingList<ServerRole>();
        public SortableBindingList<ServerRole> Roles
        {
            get { return _roles; }
            private set { _roles = value; }
        }

        /// <summary>
        /// Filled by LoadCredentials; the credential whose map type is Add sets CredentialAdd.
        /// </summary>
        SortableBindingList<Credential> _credentials = new SortableBindingList<Credential>();
        public SortableBindingList<Credential> Credentials
        {
            get { return _credentials; }
            private set { _credentials = value; }
        }

        /// <summary>
        /// Filled by LoadUsersMapped.
        /// </summary>
        [NonSerialized]
        SortableBindingList<User> _usersMapped = new SortableBindingList<User>();
        public SortableBindingList<User> UsersMapped
        {
            get { return _usersMapped; }
            private set { _usersMapped = value; }
        }

        string _name;
        public string Name
        {
            get { return _name; }
            internal set
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        string _language;
        public string Language
        {
            get { return _language; }
            set
            {
                if (_language != value)
                {
                    _language = value;
                }
            }
        }

        string _languageAlias;
        public string LanguageAlias
        {
            get { return _languageAlias; }
            internal set
            {
                if (_languageAlias != value)
                {
                    _languageAlias = value;
                }
            }
        }

        string _defaultDatabase;
        public string DefaultDatabase
        {
            get { return _defaultDatabase; }
            set
            {
                if (_defaultDatabase != value)
                {
                    _defaultDatabase = value;
                }
            }
        }

        bool? _denyWindowsLogin;
        public bool? DenyWindowsLogin
        {
            get { return _denyWindowsLogin; }
            set
            {
                if (_denyWindowsLogin != value)
                {
                    _denyWindowsLogin = value;
                }
            }
        }

        LoginTypes _loginType;
        public LoginTypes LoginType
        {
            get { return _loginType; }
            set
            {
                if (_loginType != value)
                {
                    _loginType = value;
                }
            }
        }

        int? _windowsLoginAccessType;
        public int? WindowsLoginAccessType
        {
            get { return _windowsLoginAccessType; }
            private set
            {
                if (_windowsLoginAccessType != value)
                {
                    _windowsLoginAccessType = value;
                }
            }
        }

        bool? _hasAccess;
        public bool? HasAccess
        {
            get { return _hasAccess; }
            private set
            {
                if (_hasAccess != value)
                {
                    _hasAccess = value;
                }
            }
        }

        /// <summary>
        /// The setter compares array references, so assigning a new array with the same bytes still
        /// replaces the stored one.
        /// </summary>
        byte?[] _sid;
        public byte?[] Sid
        {
            get { return _sid; }
            set
            {
                if (_sid != value)
                {
                    _sid = value;
                }
            }
        }

        bool? _enforcePasswordPolicy;
        public bool? EnforcePasswordPolicy
        {
            get { return _enforcePasswordPolicy; }
            set
            {
                if (_enforcePasswordPolicy != value)
                {
                    _enforcePasswordPolicy = value;
                }
            }
        }

        bool? _enforcePasswordExpiration;
        public bool? EnforcePasswordExpiration
        {
            get { return _enforcePasswordExpiration; }
            set
            {
                if (_enforcePasswordExpiration != value)
                {
                    _enforcePasswordExpiration = value;
                }
            }
        }

        DateTime? _createDate;
        public DateTime? CreateDate
        {
            get { return _createDate; }
            private set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                }
            }
        }

        DateTime? _dateLastModified;
        public DateTime? DateLastModified
        {
            get { return _dateLastModified; }
            private set
            {
                if (_dateLastModified != value)
                {
                    _dateLastModified = value;
                }
            }
        }

        bool? _isLocked;
        public bool? IsLocked
        {
            get { return _isLocked; }
            internal set
            {
                if (_isLocked != value)
                {
                    _isLocked = value;
                }
            }
        }

        bool? _isPasswordExpired;
        public bool? IsPasswordExpired
        {
            get { return _isPasswordExpired; }
            private set
            {
                if (_isPasswordExpired != value)
                {
                    _isPasswordExpired = value;
                }
            }
        }

        /// <summary>
        /// Private; it is set only by GetScripts, from the create options or reset on failure, and
        /// by ChangePassword.
        /// </summary>
        bool? _mustChangePassword;
        public bool? MustChangePassword
        {
            get { return _mustChangePassword; }
            private set
            {
                if (_mustChangePassword != value)
                {
                    _mustChangePassword = value;
                }
            }
        }

        int? _id;
        public int? Id
        {
            get { return _id; }
            private set
            {
                if (_id != value)
                {
                    _id = value;
                }
            }
        }

        string _credential;
        public string Credential
        {
            get { return _credential; }
            set
            {
                if (_credential != value)
                {
                    _credential = value;
                }
            }
        }

        string _credentialAdd;
        /// <summary>
        /// Name of the single credential mapped with type Add. LoadCredentials sets it to an empty
        /// string when there is none, which gives the alter comparison with the snapshot a fixed
        /// baseline.
        /// </summary>
        internal string CredentialAdd
        {
            get { return _credentialAdd; }
            set
            {
                if (_credentialAdd != value)
                {
                    _credentialAdd = value;
                }
            }
        }

        string _certificate;
        public string Certificate
        {
            get { return _certificate; }
            set
            {
                if (_certificate != value)
                {
                    _certificate = value;
                }
            }
        }

        string _asymmetricKey;
        public string AsymmetricKey
        {
            get { return _asymmetricKey; }
            set
            {
                if (_asymmetricKey != value)
                {
                    _asymmetricKey = value;
                }
            }
        }

        bool? _isDisabled;
        public bool? IsDisabled
        {
            get { return _isDisabled; }
            set
            {
                if (_isDisabled != value)
                {
                    _isDisabled = value;
                }
            }
        }

        bool? _isSystemObject;
        public bool? IsSystemObject
        {
            get { return _isSystemObject; }
            private set
            {
                if (_isSystemObject != value)
                {
                    _isSystemObject = value;
                }
            }
        }

        /// <summary>
        /// Used only while GetScripts runs for a create; GetScripts clears _password and
        /// _passwordIsHashed in its finally block.
        /// </summary>
        string _password;
        string _oldPassword;
        bool _passwordIsHashed;

        /// <summary>
        /// Snapshot taken by CreateCopy; every alter comparison uses it as the baseline.
        /// </summary>
        [NonSerialized]
        Login _loginCopy;
        internal Login Copy
        {
            get { return _loginCopy; }
        }

        #region Static methods

        /// <summary>
        /// On alter, returns a complete statement. On create, returns only the PASSWORD fragment
        /// that ScriptCreateAlter places into CREATE LOGIN. On servers with a major version below
        /// 9, the alter uses sp_password, and the hash, must-change and unlock flags are ignored.
        /// </summary>
        string ScriptPasswordOptions(bool alter, string loginName, string password, string oldPassword, bool isHashed, bool mustChange, bool unlock)
        {
            StringBuilder sb = new StringBuilder();

            if (alter)
            {
                if (loginName == null) throw new ArgumentNullException("loginName");
                // An alter with no password returns an empty string; the callers check that a
                // password exists before they get here.
                if (password == null) return "";

                if (ServerVersion.Major >= 9)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "ALTER LOGIN {0} WITH PASSWORD={1}",
                        SqlSmoObject.MakeSqlBraket(loginName),
                        SqlSmoObject.MakeSqlString(password));
                    // HASHED comes right after the password value. After that, at most one clause
                    // follows: MUST_CHANGE has priority, then UNLOCK, then OLD_PASSWORD. For
                    // example, mustChange with unlock gives "ALTER LOGIN <name> WITH PASSWORD=<p>
                    // MUST_CHANGE, CHECK_EXPIRATION = ON, CHECK_POLICY = ON" and drops the UNLOCK.
                    if (isHashed) sb.Append(" HASHED");

                    if (mustChange)
                    {
                        sb.Append(" MUST_CHANGE, CHECK_EXPIRATION = ON, CHECK_POLICY = ON");
                    }
                    else if (unlock)
                    {
                        sb.Append(" UNLOCK");
                    }
                    else if (oldPassword != null)
                    {
                        sb.AppendFormat(CultureInfo.InvariantCulture, " OLD_PASSWORD={0}",
                            SqlSmoObject.MakeSqlString(oldPassword));
                    }
                }
                else
                {
                    // sp_password takes NULL for @old when no old password is given; the new
                    // password and the login name follow.
                    object[] prms = new object[]
                            {
                                oldPassword == null? "NULL" : SqlSmoObject.MakeSqlString(oldPassword),
                                SqlSmoObject.MakeSqlString(password),
                                SqlSmoObject.MakeSqlBraket(loginName)
                            };
                    sb.AppendFormat(CultureInfo.InvariantCulture, "EXEC master.dbo.sp_password @old={0}, @new={1}, @loginame={2}", prms);
                }
            }
            else
            {
                // On create the password is required, and the fragment is "PASSWORD=<p>",
                // optionally followed by " HASHED" and " MUST_CHANGE".
                if (password == null) throw new ArgumentNullException("password");
                sb.AppendFormat(CultureInfo.InvariantCulture, "PASSWORD={0}", SqlSmoObject.MakeSqlString(password));
                if (isHashed) sb.Append(" HASHED");
                if (mustChange) sb.Append(" MUST_CHANGE");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes the existence test and then SELECT 1 or SELECT 0 after it; Exists checks whether
        /// the returned value is 1.
        /// </summary>
        string ScriptExists()
        {
            StringBuilder sb = new StringBuilder();

            IncludeExists(sb, true, false);
            sb.AppendLine("   SELECT 1");
            sb.AppendLine("ELSE");
            sb.AppendLine("   SELECT 0");
            return sb.ToString();
        }

        /// <summary>
        /// On servers with a major version below 9, Windows logins are removed with sp_revokelogin
        /// and all others with sp_droplogin, both taking the name as a string literal. Newer
        /// servers use DROP LOGIN with the name in brackets.
        /// </summary>
        string ScriptDrop(bool includeExists)
        {
            StringBuilder sb = new StringBuilder();
            CultureInfo culture = CultureInfo.InvariantCulture;

            IncludeExists(sb, includeExists, false);

            if (ServerVersion.Major < 9)
            {
                if (LoginType == LoginTypes.WindowsUser || LoginType == LoginTypes.WindowsGroup)
                {
                    sb.AppendFormat(culture,
                    "EXEC master.dbo.sp_revokelogin @loginame = {0}",
                    SqlSmoObject.MakeSqlString(Name));
                }
                else
                {
                    sb.AppendFormat(culture,
                    "EXEC master.dbo.sp_droplogin @loginame = {0}",
                    SqlSmoObject.MakeSqlString(Name));
                }
            }
            else
            {
                sb.AppendFormat(culture,
                    "DROP LOGIN {0}",
                    SqlSmoObject.MakeSqlBraket(Name));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the USE master statement, then GRANT or DENY CONNECT SQL for the login, then a
        /// switch back to the connection's database. With AppendGo, each part is followed by a GO
        /// line. When the value is null, the result is an empty string.
        /// </summary>
        string ScriptDenyWindowsLogin(bool includeExists, ScriptFormatOptions scriptFormatOptions)
        {
            StringBuilder sb = new StringBuilder();

            if (DenyWindowsLogin.HasValue)
            {
                if (DenyWindowsLogin.Value)
                {
                    sb.Append("DENY CONNECT SQL TO " + SqlSmoObject.MakeSqlBraket(Name));
                }
                else
                {
                    sb.Append("GRANT CONNECT SQL TO " + SqlSmoObject.MakeSqlBraket(Name));
                }
                IncludeExists(sb, includeExists, false);

                if ((scriptFormatOptions & ScriptFormatOptions.AppendGo) != 0)
                {
                    sb.Insert(0, Scripts.USEMASTER + "\r\nGO\r\n");
                    sb.Append("\r\nGO\r\n");
                }
                else
                {
                    sb.Insert(0, Scripts.USEMASTER + "\r\n");
                    sb.Append("\r\n");
                }

                // Switches back to the database of this object's connection, so the script ends in
                // the database it started in.
                sb.AppendFormat(CultureInfo.InvariantCulture, Scripts.USEDB, SqlSmoObject.MakeSqlBraket(Connection.Database));
                if ((scriptFormatOptions & ScriptFormatOptions.AppendGo) != 0)
                {
                    sb.Append("\r\nGO");
                }
            }

            return sb.ToString();
        }

        string ScriptDisable(bool includeExists)
        {
            StringBuilder sb = new StringBuilder();

            IncludeExists(sb, includeExists, false);
            sb.AppendFormat(CultureInfo.InvariantCulture,
                "ALTER LOGIN {0} DISABLE",
                SqlSmoObject.MakeSqlBraket(Name));
            return sb.ToString();
        }

        string ScriptEnable(bool includeExists)
        {
            StringBuilder sb = new StringBuilder();

            IncludeExists(sb, includeExists, false);
            sb.AppendFormat(CultureInfo.InvariantCulture,
                "ALTER LOGIN {0} ENABLE",
                SqlSmoObject.MakeSqlBraket(Name));
            return sb.ToString();
        }

        /// <summary>
        /// The ADD_SERVER_ROLE_MEMBER template receives the login name and the role name, both as
        /// SQL string literals.
        /// </summary>
        string ScriptAddToRole(string serverRoleName, bool includeExists)
        {
            StringBuilder sb = new StringBuilder();

            IncludeExists(sb, includeExists, false);
            sb.AppendFormat(CultureInfo.InvariantCulture,
                Scripts.ADD_SERVER_ROLE_MEMBER,
                SqlSmoObject.MakeSqlString(Name), SqlSmoObject.MakeSqlString(serverRoleName));
            return sb.ToString();
        }

        string ScriptDropFromRole(string serverRoleName, bool includeExists)
        {
            StringBuilder sb = new StringBuilder();

            IncludeExists(sb, includeExists, false);
            sb.AppendFormat(CultureInfo.InvariantCulture,
                Scripts.DROP_SERVER_ROLE_MEMBER,
                SqlSmoObject.MakeSqlString(Name), SqlSmoObject.MakeSqlString(serverRoleName));
            return sb.ToString();
        }

        /// <summary>
        /// Takes the old name first and the new one second; GetScripts passes Copy.Name and then
        /// Name. The server version check runs before the statement is built.
        /// </summary>
        string ScriptRename(string name, string newName, bool includeExists)
        {
            CheckServerVersionMajor(9, true);
            StringBuilder sb = new StringBuilder();

            sb.Insert(0, string.Format(CultureInfo.InvariantCulture,
                "ALTER LOGIN {0} WITH NAME={1}", SqlSmoObject.MakeSqlBraket(name), SqlSmoObject.MakeSqlBraket(newName)));
            IncludeExists(sb, includeExists, false);
            return sb.ToString();
        }

        static string ScriptLoginDefaultDatabaseName()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat(CultureInfo.InvariantCulture, Scripts.LOGIN_DEFAULT_DATABASE_NAME_FROM_CONNECTION);
            return sb.ToString();
        }

        static string ScriptLoginDefaultDatabaseName(string name)
        {
            StringBuilder sb = new StringBuilder();

            // The name is inserted as a string literal into the default-database query;
            // GetDefaultDatabaseName runs the result as a scalar query.
            sb.AppendFormat(CultureInfo.InvariantCulture, Scripts.LOGIN_DEFAULT_DATABASE_NAME, SqlSmoObject.MakeSqlString(name));
            return sb.ToString();
        }

        /// <summary>
        /// AllObjects is true with empty names, so the command asks for every login, and the rows
        /// are read into items with parent passed along.
        /// </summary>
        internal static void GetLogins(Server parent, ICollection<Login> items, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            CommandOptions commandOptions = new CommandOptions()
            {
                ScriptType = ScriptTypes.Login,
                ScriptLevel = scriptLevel,
                AllObjects = true,
                Name = string.Empty,
                Name2 = string.Empty,
                WithoutSystemObjects = false
            };

            using (DbCommand command = HelperCommand.CreateCommand(parent.Connection, commandOptions))
            {
                ExecuteReader(command, items, parent);
            }
        }

        public static void GetLogins(Server parent, ICollection<Login> items)
        {
            GetLogins(parent, items, ScriptLevels.Standard);
        }

        /// <summary>
        /// Builds a login with the given name and fills it at once through Load.
        /// </summary>
        public static Login GetLogin(Server parent, string name)
        {
            Login result = new Login(parent, name);
            result.Load();
            return result;
        }

        public static bool Exists(Server parent, string name)
        {
            return Exists(parent, name, null);
        }

        /// <summary>
        /// The temporary login carries only its name, which is enough for the existence test; the
        /// using block disposes it afterwards.
        /// </summary>
        internal static bool Exists(Server parent, string name, DbTransaction transaction)
        {
            using (Login obj = new Login(parent, name))
            {
                return obj.Exists(transaction);
            }
        }

        public static void Drop(Server parent, string name, bool includeExists)
        {
            Drop(parent, name, includeExists, null);
        }

        /// <summary>
        /// Like the other static helpers, this runs on a temporary object that has only its name,
        /// so any property that was not loaded keeps its default value.
        /// </summary>
        internal static void Drop(Server parent, string name, bool includeExists, DbTransaction transaction)
        {
            using (Login obj = new Login(parent, name))
            {
                obj.Drop(includeExists, transaction);
            }
        }

        public static void Disable(Server parent, string name, bool includeExists)
        {
            Disable(parent, name, includeExists, null);
        }

        internal static void Disable(Server parent, string name, bool includeExists, DbTransaction transaction)
        {
            using (Login obj = new Login(parent, name))
            {
                obj.Disable(includeExists, transaction);
            }
        }

        public static void Enable(Server parent, string name, bool includeExists)
        {
            Enable(parent, name, includeExists, null);
        }

        internal static void Enable(Server parent, string name, bool includeExists, DbTransaction transaction)
        {
            using (Login obj = new Login(parent, name))
            {
                obj.Enable(includeExists, transaction);
            }
        }

        public static void AddToRole(Server parent, string name, string serverRoleName, bool includeExists)
        {
            AddToRole(parent, name, serverRoleName, includeExists, null);
        }

        internal static void AddToRole(Server parent, string name, string serverRoleName, bool includeExists, DbTransaction transaction)
        {
            using (Login obj = new Login(parent, name))
            {
                obj.AddToRole(serverRoleName, includeExists, transaction);
            }
        }

        public static void DropFromRole(Server parent, string name, string serverRoleName, bool includeExists)
        {
            DropFromRole(parent, name, serverRoleName, includeExists, null);
        }

        internal static void DropFromRole(Server parent, string name, string serverRoleName, bool includeExists, DbTransaction transaction)
        {
            using (Login obj = new Login(parent, name))
            {
                obj.DropFromRole(serverRoleName, includeExists, transaction);
            }
        }

        public static string GetDefaultDatabaseName(Server parent, string name)
        {
            return GetDefaultDatabaseName(parent, name, null);
        }

        internal static string GetDefaultDatabaseName(Server parent, string name, DbTransaction transaction)
        {
            string scriptExists = ScriptLoginDefaultDatabaseName(name);

            // A null result gives an empty string, and so does a database null, because
            // DBNull.ToString returns an empty string.
            object response = ExecuteScalar(parent.Connection, scriptExists, transaction);
            if (response != null) return response.ToString();
            return "";
        }

        public static bool IsMember(Server parent, string name, string serverRoleName)
        {
            // ServerRole.IsMember takes the role name before the login name, the reverse of this
            // method's parameter order.
            return ServerRole.IsMember(parent, serverRoleName, name);
        }

        #endregion

        #region Load

        /// <summary>
        /// Asks for just this login by Name and fills this same instance from the result through
        /// ExecuteReader.
        /// </summary>
        public void Load()
        {
            CommandOptions commandOptions = new CommandOptions()
            {
                ScriptType = ScriptTypes.Login,
                ScriptLevel = ScriptLevels.Standard,
                AllObjects = false,
                Name = Name,
                Name2 = string.Empty,
                WithoutSystemObjects = false
            };

            using (DbCommand command = HelperCommand.CreateCommand(this.Connection, commandOptions))
            {
                this.ExecuteReader(command);
            }
        }

        /// <summary>
        /// Clears the list before refilling it, so repeated calls do not add duplicates. The
        /// effective flag picks which ServerRole loader is used.
        /// </summary>
        public void LoadRoles(bool effective)
        {
            Roles.Clear();
            if (effective)
            {
                ServerRole.GetServerRolesLoginEffective(this.Server, Roles, Name);
            }
            else
            {
                ServerRole.GetServerRolesLogin(this.Server, Roles, Name);
            }
        }

        /// <summary>
        /// Same as the public overload, but it passes allRoles on to the ServerRole loaders
        /// together with the Standard script level.
        /// </summary>
        internal void LoadRoles(bool effective, bool allRoles)
        {
            Roles.Clear();
            if (effective)
            {
                ServerRole.GetServerRolesLoginEffective(this.Server, Roles, Name, allRoles, ScriptLevels.Standard);
            }
            else
            {
                ServerRole.GetServerRolesLogin(this.Server, Roles, Name, allRoles, ScriptLevels.Standard);
            }
        }

        /// <summary>
        /// Reads this login's credentials into a cleared list and then sets CredentialAdd.
        /// SingleOrDefault throws InvalidOperationException if more than one credential has the Add
        /// map type.
        /// </summary>
        public void LoadCredentials()
        {
            Credentials.Clear();
            CommandOptions commandOptions = new CommandOptions()
            {
                ScriptType = ScriptTypes.LoginCredential,
                ScriptLevel = ScriptLevels.Standard,
                AllObjects = false,
                Name = Name,
                Name2 = string.Empty,
                WithoutSystemObjects = false
            };

            using (DbCommand command = HelperCommand.CreateCommand(this.Server.Connection, commandOptions))
            {
                ExecuteReader(command, Credentials, Server);
            }

            Credential credential = Credentials.SingleOrDefault(item => item.MapType == CredentialMapType.Add);
            if (credential != null)
            {
                CredentialAdd = credential.Name;
            }
            else
            {
                CredentialAdd = "";
            }
        }

        /// <summary>
        /// For each database, keeps the existing mapped user if there is one. Otherwise, when
        /// onlyExists is false, it adds an empty User for that database, so every database appears
        /// in the list. The list is then sorted by DatabaseName in ascending order.
        /// </summary>
        internal void LoadUsersMapped(SortableBindingList<Database> databases, bool onlyExists)
        {
            UsersMapped.Clear();

            foreach (Database database in databases)
            {
                User user = User.TryGetUserMapped(database, Name, ScriptLevels.Simple);

                if (user != null)
                {
                    UsersMapped.Add(user);
                }
                else
                {
                    if (!onlyExists)
                    {
                        user = new User(database);
                        UsersMapped.Add(user);
                    }
                }
            }

            UsersMapped.Items.Sort(new Sorter<User>("DatabaseName", SortOrder.Ascending));
        }

        /// <summary>
        /// Loads a fresh list of databases at the Minimum script level before the mapping pass.
        /// </summary>
        internal void LoadUsersMapped(bool onlyExists)
        {
            SortableBindingList<Database> databases = new SortableBindingList<Database>();
            Database.GetDatabases(_server, databases, false, ScriptLevels.Minimum);
            LoadUsersMapped(databases, onlyExists);
        }

        /// <summary>
        /// The public overload keeps only users that already exist.
        /// </summary>
        public void LoadUsersMapped()
        {
            LoadUsersMapped(true);
        }


        #endregion

        #region Methods

        /// <summary>
        /// Disposes any earlier snapshot before replacing it. Call this after loading and before
        /// making edits, because Alter compares against this copy.
        /// </summary>
        internal void CreateCopy()
        {
            if (_loginCopy != null)
            {
                _loginCopy.Dispose();
                _loginCopy = null;
            }
            _loginCopy = ObjectEx.DeepCopy(this);
        }

        public bool Exists()
        {
            return Exists(null);
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null response, so a missing scalar result counts as not
        /// existing.
        /// </summary>
        internal bool Exists(DbTransaction transaction)
        {
            string scriptExists = ScriptExists();

            object response = ExecuteScalar(Connection, scriptExists, transaction);

            return Convert.ToInt32(response) == 1;
        }

        /// <summary>
        /// Passes a null password, so for a SQL login this overload always throws
        /// ArgumentNullException; it is meant for logins that have no password.
        /// </summary>
        public void Create(bool includeExists)
        {
            Create(null, LoginCreateOptions.None, includeExists);
        }

        public void Create(string password, bool includeExists)
        {
            Create(password, LoginCreateOptions.None, includeExists);
        }

        public void Create(string password, LoginCreateOptions options, bool includeExists)
        {
            // A SQL login needs a password on create; other login types ignore it.
            if (LoginType == LoginTypes.SqlLogin && password == null) throw new ArgumentNullException("password");

            ScriptsOrganizer scripts = GetScripts(false, null, password, options, includeExists, ScriptFormatOptions.None);
            ExecuteScripts(scripts);
        }

        /// <summary>
        /// No new password is supplied, so this overload throws ArgumentNullException if the lock
        /// was cleared since the snapshot, because unlocking needs a password.
        /// </summary>
        public void Alter(bool includeExists)
        {
            Alter(null, null, LoginCreateOptions.None, includeExists);
        }

        internal void Alter(string oldPassword, string newPassword, LoginCreateOptions options, bool includeExists)
        {
            ScriptsOrganizer scripts = GetScripts(true, oldPassword, newPassword, options, includeExists, ScriptFormatOptions.None);
            ExecuteScripts(scripts);
        }

        public void Drop(bool includeExists)
        {
            Drop(includeExists, null);
        }

        /// <summary>
        /// Drops the login's credentials first and then the login itself. When no transaction is
        /// passed in, both statements run in a transaction opened and committed here.
        /// </summary>
        internal void Drop(bool includeExists, DbTransaction transaction)
        {
            bool autoTransaction = false;
            List<string> scripts = new List<string>();
            try
            {
                scripts.Add(GarteRen.WF.Controls.SMO.Credential.ScriptAlterLoginDropCredentials(Name, null, ServerVersion));
                scripts.Add(ScriptDrop(includeExists));

                if (scripts.Count > 0)
                {
                    if (transaction == null)
                    {
                        transaction = Connection.BeginTransaction();
                        autoTransaction = true;
                    }

                    foreach (string script in scripts)
                    {
                        ExecuteNonQuery(script, transaction);
                    }

                    if (autoTransaction) transaction.Commit();
                }
            }
            catch
            {
                // Only a transaction started here is rolled back. Any error from the rollback is
                // ignored, so the original exception is the one rethrown.
                if (autoTransaction && transaction != null)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch
                    {
                    }
                }
                throw;
            }
            finally
            {
                // Only a transaction started here is disposed; a transaction passed in by the
                // caller stays open and remains the caller's to manage.
                if (autoTransaction && transaction != null)
                {
                    try
                    {
                        transaction.Dispose();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        transaction = null;
                    }
                }
            }
        }

        public void Disable(bool includeExists)
        {
            Disable(includeExists, null);
        }

        /// <summary>
        /// Runs a single DISABLE statement, optionally inside the caller's transaction.
        /// </summary>
        internal void Disable(bool includeExists, DbTransaction transaction)
        {
            string scriptExists = ScriptDisable(includeExists);

            ExecuteNonQuery(scriptExists, transaction);
        }

        public void Enable(bool includeExists)
        {
            Enable(includeExists, null);
        }

        internal void Enable(bool includeExists, DbTransaction transaction)
        {
            string scriptExists = ScriptEnable(includeExists);

            ExecuteNonQuery(scriptExists, transaction);
        }

        public void AddToRole(string serverRoleName, bool includeExists)
        {
            AddToRole(serverRoleName, includeExists, null);
        }

        /// <summary>
        /// Runs a single add-member statement for the named role, using the same template as the
        /// role changes in GetScripts.
        /// </summary>
        internal void AddToRole(string serverRoleName, bool includeExists, DbTransaction transaction)
        {
            string scriptExists = ScriptAddToRole(serverRoleName, includeExists);

            ExecuteNonQuery(scriptExists, transaction);
        }

        public void DropFromRole(string serverRoleName, bool includeExists)
        {
            DropFromRole(serverRoleName, includeExists, null);
        }

        internal void DropFromRole(string serverRoleName, bool includeExists, DbTransaction transaction)
        {
            string scriptExists = ScriptDropFromRole(serverRoleName, includeExists);

            ExecuteNonQuery(scriptExists, transaction);
        }

        public bool IsMember(string serverRoleName)
        {
            return IsMember(Server, Name, serverRoleName);
        }

        public void ChangePassword(string newPassword)
        {
            ChangePassword(newPassword, false, false);
        }

        public void ChangePassword(string oldPassword, string newPassword)
        {
            if (oldPassword == null) throw new ArgumentNullException("oldPassword");
            if (newPassword == null) throw new ArgumentNullException("newPassword");

            string scriptPasswordOptions = ScriptPasswordOptions(true, Name, newPassword, oldPassword, false, false, false);

            ExecuteNonQuery(scriptPasswordOptions, null);
        }

        /// <summary>
        /// MustChangePassword is set before anything runs, so it keeps the new value even if a
        /// statement fails. The first statement sets the password, with UNLOCK when requested.
        /// Because MUST_CHANGE would replace UNLOCK in one statement, must-change is applied by a
        /// second statement. For example, unlock and mustChange both true run two ALTER LOGIN
        /// statements.
        /// </summary>
        public void ChangePassword(string newPassword, bool unlock, bool mustChange)
        {
            if (newPassword == null) throw new ArgumentNullException("newPassword");

            MustChangePassword = mustChange;

            string scriptPasswordOptions = ScriptPasswordOptions(true, Name, newPassword, null, false, false, unlock);

            ExecuteNonQuery(scriptPasswordOptions, null);

            if (mustChange)
            {
                scriptPasswordOptions = ScriptPasswordOptions(true, Name, newPassword, null, false, mustChange, false);
                ExecuteNonQuery(scriptPasswordOptions, null);
            }
        }

        #endregion
    }
}

#pragma warning restore 1591
