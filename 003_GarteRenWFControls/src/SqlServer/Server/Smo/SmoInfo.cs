/*
 * Decides once per process whether the SMO assembly can be used and chooses how SQL Server
 * instances are enumerated. The static constructor checks whether the assembly is already present
 * and, if it is not, builds a list of candidate DLL paths from the local SQL Server program
 * folders, newest server first, and loads the first file that loads without an exception.
 * EnumAvailableSqlServers then goes through SmoExecutor when SMO is available, and falls back to
 * SqlDataSourceEnumerator otherwise.
 */
using GarteRen.WF.Controls.Data.SqlClient;
using GarteRen.WF.Controls.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.IO;
using System.Reflection;

namespace GarteRen.WF.Controls.SqlServer.Server.Smo
{
    class SmoInfo
    {
        #region Fields

        static readonly bool _isSmoLoaded;

        #endregion

        #region Constructors

        static SmoInfo()
        {
            // Runs once before the first use of SmoInfo; the result is fixed for the life of the
            // process, even if SMO becomes available later.
            _isSmoLoaded = LoadAssemblySqlServerSmo();
        }

        #endregion

        #region Private Methods

        static bool LoadAssemblySqlServerSmo()
        {
            bool isLoaded = AssemblyEx.AssemblyExists("Microsoft.SqlServer.Smo");

            if (!isLoaded)
            {
                string[] smoDirs = GetSmoDirs();

                foreach (string smoDir in smoDirs)
                {
                    try
                    {
                        // The entries are full file paths; any load failure moves on to the next
                        // candidate, and the loop stops at the first success.
                        Assembly.LoadFile(smoDir); // Microsoft.SqlServer.Smo
                        isLoaded = true;
                        break;
                    }
                    catch
                    {
                    }
                }
            }

            return isLoaded;
        }

        /// <summary>
        /// Collects candidate DLL paths that actually exist, without duplicates, keeping the order
        /// in which they were found.
        /// </summary>
        static string[] GetSmoDirs()
        {
            List<string> result = new List<string>();

            List<ServerInstanceInfo> servers = new List<ServerInstanceInfo>(GarteRen.WF.Controls.Data.SqlClient.ServerInstanceInfo.GetLocalServers());

            if (servers.Count > 0)
            {
                // Servers with the highest Version are searched first, so their SMO copies are
                // tried first.
                foreach (ServerInstanceInfo siObj in servers.OrderByDescending(item => item.Version))
                {
                    string[] dirs = GetSmoDirs(siObj.SqlProgramDir);

                    foreach (string dir in dirs)
                    {
                        if (File.Exists(dir) && !result.Contains(dir))
                        {
                            result.Add(dir);
                        }
                    }
                }
            }
            else
            {
                // With no local servers reported, only the default Program Files folder is
                // searched.
                string[] dirs = GetSmoDirs(@"C:\Program Files\Microsoft SQL Server\");

                foreach (string dir in dirs)
                {
                    if (File.Exists(dir) && !result.Contains(dir))
                    {
                        result.Add(dir);
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Returns seven paths, from the "140" folder down to "80"; for a 64-bit process and a
        /// folder under Program Files (x86), seven more paths under Program Files follow them.
        /// </summary>
        static string[] GetSmoDirs(string sqlProgramDir)
        {
            string assembly = @"\SDK\Assemblies\Microsoft.SqlServer.Smo.dll";

            string[] smoDirs = new string[] 
            {
                Path.Combine(sqlProgramDir, "140" + assembly),  // 2017
                Path.Combine(sqlProgramDir, "130" + assembly),  // 2016
                Path.Combine(sqlProgramDir, "120" + assembly),  // 2014
                Path.Combine(sqlProgramDir, "110" + assembly),  // 2012
                Path.Combine(sqlProgramDir, "100" + assembly),  // 2008
                Path.Combine(sqlProgramDir, "90" + assembly),   // 2005
                Path.Combine(sqlProgramDir, "80" + assembly),   // 2000
            };

            if (EnvironmentEx.Is64BitProcess && sqlProgramDir.StartsWith(@"C:\Program Files (x86)\", StringComparison.InvariantCultureIgnoreCase))
            {
                // For example, "C:\Program Files (x86)\Microsoft SQL Server\" becomes "C:\Program
                // Files\Microsoft SQL Server\"; the recursive call does not recurse again because
                // the new path does not start with the x86 prefix.
                sqlProgramDir = @"C:\Program Files\" + sqlProgramDir.Substring(@"C:\Program Files (x86)\".Length);
                string[] newDirs = GetSmoDirs(sqlProgramDir);

                // Doubles the array to fourteen entries and copies the seven rewritten paths into
                // indices 7 to 13, after the original paths.
                Array.Resize(ref smoDirs, smoDirs.Length * 2);
                Array.Copy(newDirs, 0, smoDirs, newDirs.Length, newDirs.Length);
            }

            return smoDirs;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The two sources return different tables, so the columns a caller sees depend on
        /// IsSmoLoaded.
        /// </summary>
        public static DataTable EnumAvailableSqlServers(bool localOnly)
        {
            if (_isSmoLoaded)
            {
                return SmoExecutor.EnumAvailableSqlServersInternal(localOnly);
            }

            return SqlDataSourceEnumerator.Instance.GetDataSources();
        }

        #endregion

        #region Public Getters / Setters

        public static bool IsSmoLoaded
        {
            get { return _isSmoLoaded; }
        }

        #endregion
    }
}
