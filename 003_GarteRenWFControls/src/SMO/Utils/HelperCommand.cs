/*
 * Builds ready-to-run SQL Server commands. CreateCommand takes an open connection and a
 * CommandOptions, and picks a stored script from Resources by ScriptType, ScriptLevel and the
 * server's major version. It passes that script through RemoveComments and binds the values the
 * script expects through AddParameter. RemoveComments reshapes a script with
 * SqlBuilderRanges.GetBatches and CommandBase.FormatScript before it becomes CommandText. Only
 * SqlCommand is handled, and any type-and-level pair without a case throws
 * NotImplementedException, so callers must ask for combinations listed in the switch. The returned
 * command is tied to the given connection and left for the caller to execute and dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using GarteRen.WF.Controls.SQLCommandParser;
using GarteRen.WF.Controls.SMO.Base;
using GarteRen.WF.Controls.Properties;

namespace GarteRen.WF.Controls.SMO.Utils
{
    internal static class HelperCommand
    {
        /// <summary>
        /// Runs the script through SqlBuilderRanges.GetBatches, rebuilds one text from the returned
        /// pieces, and hands it to CommandBase.FormatScript with TrimStart and TrimEnd set. Every
        /// script CreateCommand assigns goes through this same step. The three branches differ only
        /// in which text gets formatted: one piece as it is, several pieces joined, or the
        /// untouched input when no piece comes back.
        /// </summary>
        internal static string RemoveComments(string sqlText)
        {
            // The three flag arguments are fixed, so every script loaded by CreateCommand is split
            // the same way.
            List<string> batches = SqlBuilderRanges.GetBatches(sqlText, true, false, false);
            // A single piece is formatted directly; string.Join over one element would give the
            // same text, so this branch only skips the join. With three pieces the joined text is
            // piece1 CRLF piece2 CRLF piece3, with no separator after the last. When GetBatches
            // returns an empty list, the original sqlText is formatted instead, so that input is
            // still trimmed.
            if (batches.Count == 1) return CommandBase.FormatScript(batches[0], ScriptFormatOptions.TrimStart | ScriptFormatOptions.TrimEnd);
            else if (batches.Count > 0) return CommandBase.FormatScript(string.Join(Globals.newline, batches), ScriptFormatOptions.TrimStart | ScriptFormatOptions.TrimEnd);
            else return CommandBase.FormatScript(sqlText, ScriptFormatOptions.TrimStart | ScriptFormatOptions.TrimEnd);
        }

        /// <summary>
        /// Returns a new command on the connection with CommandText and parameters set for the
        /// requested script; it neither opens the connection nor executes anything. The connection
        /// must already be open, because ServerVersion is read at once. Each supported ScriptType
        /// case has a nested switch on ScriptLevel, and every pair without a case falls to a
        /// default that throws NotImplementedException.
        /// </summary>
        internal static DbCommand CreateCommand(DbConnection connection, CommandOptions commandOptions)
        {
            // Creating the command through the connection yields the provider's own command type,
            // which the SqlCommand test below relies on, and binds the command to this connection.
            DbCommand command = connection.CreateCommand();
            // SqlConnection.ServerVersion is a dotted string such as 10.50.1600, which Version
            // parses into Major 10, Minor 50, Build 1600. Only Major is checked below, to choose
            // between script variants. A string that Version cannot parse throws here, before any
            // script is chosen.
            Version currentVersion = new Version(connection.ServerVersion);

            // Every script below uses @-named parameters, so only the SqlClient command type is
            // handled; any other provider reaches the final else and throws.
            if (command is SqlCommand)
            {
                // Read once for the outer switch; ScriptLevel is read inside each case.
                ScriptTypes scriptType = commandOptions.ScriptType;

                switch (scriptType)
                {
                    // Server scripts take no parameters, so nothing is added, and only the Simple
                    // and Standard levels exist for this type.
                    case ScriptTypes.Server:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Simple:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetServerV9V10_Simple);
                                break;
                            case ScriptLevels.Standard:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetServerV9V10_Standard);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    // Language scripts bind @All and @Alias, with the alias value taken from
                    // commandOptions.Name.
                    case ScriptTypes.Language:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Minimum:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetLanguagesV9V10_Min);
                                // Boolean parameters get size 1 and carry AllObjects as the flag.
                                // String sizes in this method are the UTF-8 byte count of the
                                // value: Name "abc" gives 3 and "é" gives 2. Name must therefore
                                // be non-null in these branches, because GetByteCount throws
                                // ArgumentNullException on null.
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                AddParameter(command, "@Alias", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                break;
                            case ScriptLevels.Standard:
                                // Standard differs from Minimum only in the script text; both
                                // levels bind the same two values.
                                command.CommandText = RemoveComments(Resources.MSSQL_GetLanguagesV9V10_Standard);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                AddParameter(command, "@Alias", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.ServerRole:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Minimum:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetServerRolesV9V10_Min);
                                // @Name is bound before @All here but after @All in the Language
                                // case; SqlClient matches parameters by name, so the order has no
                                // effect.
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            case ScriptLevels.Standard:
                                // The major version picks the script. Below 11, for example
                                // 10.50.x, the V9V10 text is used; at 11 and above the V11 text is
                                // used. The parameters are the same for both variants, so they are
                                // added after the if/else.
                                if (currentVersion.Major < 11)
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetServerRolesV9V10_Standard);
                                }
                                else
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetServerRolesV11_Standard);
                                }

                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    // Login has only a Standard level; any other level throws.
                    case ScriptTypes.Login:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetLoginsV9V10_Standard);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.LoginServerRole:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                // Same split as ServerRole: a Major below 11 selects the V9V10
                                // script, and 11 or higher selects the V11 script.
                                if (currentVersion.Major < 11)
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetServerRolesLoginV9V10_Standard);
                                }
                                else
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetServerRolesLoginV11_Standard);
                                }

                                // The login is bound as @LoginName rather than @Name; the name
                                // here must match the parameter used in the chosen script text.
                                AddParameter(command, "@LoginName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    // Uses a different pair of scripts but the same threshold and the same two
                    // parameters as LoginServerRole.
                    case ScriptTypes.LoginServerRoleEffective:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                if (currentVersion.Major < 11)
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetServerRolesLoginEffectiveV9V10_Standard);
                                }
                                else
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetServerRolesLoginEffectiveV11_Standard);
                                }

                                AddParameter(command, "@LoginName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.LoginCredential:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Minimum:
                                // The threshold here is Major 9 or lower rather than below 11. A
                                // 9.00.x server gets the V9 script, while 10.x and every later
                                // major get the V10 script. No @All is bound for LoginCredential
                                // at either level, only @LoginName.
                                if (currentVersion.Major <= 9)
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetLoginCredentialsV9_Min);
                                }
                                else
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetLoginCredentialsV10_Min);
                                }

                                AddParameter(command, "@LoginName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                break;
                            case ScriptLevels.Standard:
                                // Standard mirrors Minimum: the same version split and only
                                // @LoginName.
                                if (currentVersion.Major <= 9)
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetLoginCredentialsV9_Standard);
                                }
                                else
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetLoginCredentialsV10_Standard);
                                }

                                AddParameter(command, "@LoginName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.Credential:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Minimum:
                                // The Minimum level uses one script on every server version.
                                command.CommandText = RemoveComments(Resources.MSSQL_GetCredentialsV9V10_Min);
                                AddParameter(command, "@CredentialName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            case ScriptLevels.Standard:
                                // Major 9 or lower uses a single V9 script; the two parameters
                                // bound are the same in both branches.
                                if (currentVersion.Major <= 9)
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetCredentialsV9_Standard);
                                    AddParameter(command, "@CredentialName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                    AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                }
                                else
                                {
                                    // For Major 10 and above, the Standard script is a format
                                    // string whose placeholder receives the auxiliary script text.
                                    // Each part goes through RemoveComments on its own before
                                    // string.Format joins them. Any literal braces in the main
                                    // script must be doubled, or Format throws FormatException.
                                    command.CommandText = string.Format(RemoveComments(Resources.MSSQL_GetCredentialsV10_Standard), RemoveComments(Resources.MSSQL_GetCredentialsAuxiliaryV10));

                                    AddParameter(command, "@CredentialName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                    AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                }
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    // CredentialLogin supports only Minimum and binds only @CredentialName, again
                    // splitting V9 from V10 at Major 9.
                    case ScriptTypes.CredentialLogin:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Minimum:
                                if (currentVersion.Major <= 9)
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetCredentialLoginsV9_Min);
                                }
                                else
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetCredentialLoginsV10_Min);
                                }

                                AddParameter(command, "@CredentialName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.Database:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Minimum:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetDatabasesV10_Min);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                // Minimum, Simple and Advanced also bind @WithoutSystemObjects
                                // from commandOptions, besides @Name and @All.
                                AddParameter(command, "@WithoutSystemObjects", DbType.Boolean, 1, commandOptions.WithoutSystemObjects);
                                break;
                            case ScriptLevels.Simple:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetDatabasesV10_Simple);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                AddParameter(command, "@WithoutSystemObjects", DbType.Boolean, 1, commandOptions.WithoutSystemObjects);
                                break;
                            case ScriptLevels.Advanced:
                                // Only Advanced varies by version, split at Major 9; Minimum and
                                // Simple use one V10 script on any server.
                                if (currentVersion.Major <= 9)
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetDatabasesV9_Advanced);
                                }
                                else
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetDatabasesV10_Advanced);
                                }

                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                AddParameter(command, "@WithoutSystemObjects", DbType.Boolean, 1, commandOptions.WithoutSystemObjects);
                                break;
                            // UseDbAccess adds no parameters, so Name and the flags in
                            // commandOptions are not read for it.
                            case ScriptLevels.UseDbAccess:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetDatabasesV10_UseDbAccess);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.DatabaseRole:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Minimum:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetDatabaseRolesV9V10_Min);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            case ScriptLevels.Standard:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetDatabaseRolesV9V10_Standard);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.User:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Simple:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetUsersV9V10_Simple);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                // User is the one case with two string values: Name feeds @Name
                                // and Name2 feeds @LoginName. Each is sized by its own UTF-8 byte
                                // count, so both must be non-null.
                                AddParameter(command, "@LoginName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name2), commandOptions.Name2);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                AddParameter(command, "@WithoutSystemObjects", DbType.Boolean, 1, commandOptions.WithoutSystemObjects);
                                break;
                            case ScriptLevels.Standard:
                                // Standard binds the same four values as Simple; only the script
                                // differs.
                                command.CommandText = RemoveComments(Resources.MSSQL_GetUsersV9V10_Standard);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@LoginName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name2), commandOptions.Name2);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                AddParameter(command, "@WithoutSystemObjects", DbType.Boolean, 1, commandOptions.WithoutSystemObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.UserDatabaseRole:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                // One script serves every server version here, so currentVersion
                                // is not checked, and the user is bound as @UserName.
                                command.CommandText = RemoveComments(Resources.MSSQL_GetDatabaseRolesUserV9V10V11_Standard);
                                AddParameter(command, "@UserName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.UserDatabaseRoleEffective:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                // Same shape as UserDatabaseRole: one script, @UserName and @All.
                                command.CommandText = RemoveComments(Resources.MSSQL_GetDatabaseRolesUserEffectiveV9V10V11_Standard);
                                AddParameter(command, "@UserName", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.UserSecurable:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                // UserSecurable binds only @Name, with the Major 9 split between
                                // the V9 and V10 scripts.
                                if (currentVersion.Major <= 9)
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetUserSecurablesV9_Standard);
                                }
                                else
                                {
                                    command.CommandText = RemoveComments(Resources.MSSQL_GetUserSecurablesV10_Standard);
                                }

                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.UserPermission:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                // One script for all versions, binding @Name and @All.
                                command.CommandText = RemoveComments(Resources.MSSQL_GetUserPermissionsV9V10_Standard);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.Certificate:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Minimum:
                                // Both levels bind the same three values, @Name, @All and
                                // @WithoutSystemObjects; only the script differs.
                                command.CommandText = RemoveComments(Resources.MSSQL_GetCertificatesV9V10V11_Min);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                AddParameter(command, "@WithoutSystemObjects", DbType.Boolean, 1, commandOptions.WithoutSystemObjects);
                                break;
                            case ScriptLevels.Standard:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetCertificatesV9V10V11_Standard);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                AddParameter(command, "@WithoutSystemObjects", DbType.Boolean, 1, commandOptions.WithoutSystemObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.AsymmetricKey:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Minimum:
                                // Like Certificate but without @WithoutSystemObjects.
                                command.CommandText = RemoveComments(Resources.MSSQL_GetAsymmetricKeysV9V10V11_Min);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            case ScriptLevels.Standard:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetAsymmetricKeysV9V10V11_Standard);
                                AddParameter(command, "@Name", DbType.String, Encoding.UTF8.GetByteCount(commandOptions.Name), commandOptions.Name);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.BackupMediaSet:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetBackupMediaSetV9V10V11_Standard);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                // Backup lookups use numbers instead of names: commandOptions.Id
                                // is bound as an Int32 @MediaSetId with size -1 rather than a byte
                                // count, and Name is not read.
                                AddParameter(command, "@MediaSetId", DbType.Int32, -1, commandOptions.Id);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.BackupMediaFamily:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                // Uses the same @MediaSetId parameter, filled from the same Id, as
                                // BackupMediaSet; only the script differs.
                                command.CommandText = RemoveComments(Resources.MSSQL_GetBackupMediaFamilyV9V10V11_Standard);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                AddParameter(command, "@MediaSetId", DbType.Int32, -1, commandOptions.Id);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.BackupSet:
                        switch (commandOptions.ScriptLevel)
                        {
                            case ScriptLevels.Standard:
                                command.CommandText = RemoveComments(Resources.MSSQL_GetBackupSetV9V10V11_Standard);
                                AddParameter(command, "@All", DbType.Boolean, 1, commandOptions.AllObjects);
                                // BackupSet is keyed by commandOptions.GuId, bound as a Guid
                                // @BackupSetUuid with size -1.
                                AddParameter(command, "@BackupSetUuid", DbType.Guid, -1, commandOptions.GuId);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        break;
                    case ScriptTypes.FileExists:
                        // FileExists is the one case that places a value in the script text
                        // instead of a parameter. Each single quote is doubled, the T-SQL escape
                        // inside a quoted literal, so a'b.bak becomes a''b.bak. A null Name stays
                        // null rather than having Replace called on it.
                        string fileName = commandOptions.Name == null ? null : commandOptions.Name.Replace("'", "''");
                        // string.Format puts the escaped name into the script's placeholder after
                        // RemoveComments has run. No ScriptLevel applies and no parameters are
                        // added.
                        command.CommandText = string.Format(RemoveComments(Resources.MSSQL_FileExistsV9V10V11), fileName);
                        break;
                    // A ScriptType without a case throws, so each new type needs its own case
                    // here.
                    default:
                        throw new NotImplementedException();
                }
            }
            else
            {
                // Reached for any connection whose command is not a SqlCommand.
                throw new NotImplementedException();
            }

            // The caller owns the command and its parameters; the connection is neither closed nor
            // changed here.
            return command;
        }

        /// <summary>
        /// Builds one parameter through the command's own factory, so it has the provider's
        /// parameter type. It then sets name, DbType, size and value, and appends it to the
        /// command's collection. CreateCommand passes size 1 for Boolean, -1 for Int32 and Guid,
        /// and the UTF-8 byte count for strings.
        /// </summary>
        internal static void AddParameter(DbCommand cmd, string parameterName, DbType type, int size, object value)
        {
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = parameterName;
            param.DbType = type;
            param.Size = size;
            param.Value = value;
            // Adding appends to cmd.Parameters without looking for an existing entry, so two calls
            // with the same name leave two entries.
            cmd.Parameters.Add(param);
        }
    }
}
