/*
 * Decides once, in the static constructor, whether the SMO assembly is available, loading it from
 * disk if it cannot already be resolved, and routes server enumeration accordingly. Candidate DLL
 * paths come from the program directories of local SQL Server instances, newest version first, or
 * from a default directory when no instances are found. When SMO is loaded,
 * EnumAvailableSqlServers goes through SmoExecutor; otherwise it uses SqlDataSourceEnumerator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.IO;
using System.Data.Sql;

using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.SqlServer.Server.Smo
{
    internal class SmoInfo
    {
        /// <summary>
        /// Fixed for the lifetime of the process; a failed load is not retried.
        /// </summary>
        private static readonly bool _isSmoLoaded;

        static SmoInfo()
        {
            _isSmoLoaded = SmoInfo.LoadAssemblySqlServerSmo();
        }

        private static bool LoadAssemblySqlServerSmo()
        {
            bool isLoaded = GarteRen.WF.Reflection.AssemblyEx.AssemblyExists("Microsoft.SqlServer.Smo");

            if (isLoaded == false)
            {
                string[] smoDirs = GetSmoDirs();

                // Paths are tried in order and the first one that LoadFile accepts wins; a failing
                // path is skipped, and if none succeeds the result stays false.
                foreach (string smoDir in smoDirs)
                {
                    try
                    {
                        Assembly.LoadFile(smoDir);
                        isLoaded = true;
                        break;
                    }
                    catch
                    { }
                }
            }

            return isLoaded;
        }

        /// <summary>
        /// Searches entire (C:\Program Files\Microsoft SQL Server (x64)) directory to find every version of SQL Server Smo assemblies (Microsoft.SqlServer.Smo.dll)
        /// ... order descending the full paths and return string[] array with the full path of the dlls
        /// </summary>
        /// <returns></returns>
        private static string[] GetSmoDirs()
        {
            var dirs = new List<string>();
            List<ServerInstanceInfo> locals = ServerInstanceInfo.GetLocalServers().ToList();

            if(locals.Count > 0)
            {
                // Sorting by Version in descending order means the newest instance's SMO DLL is
                // tried first; Contains drops paths already produced by another instance with the
                // same program directory.
                foreach (var item in locals.OrderByDescending(item => item.Version))
                {
                    foreach (string file in GetSmoDirs(item.SqlProgramDir))
                    {
                        if (File.Exists(file) && !dirs.Contains(file))
                        {
                            dirs.Add(file);
                        }
                    } 
                }
            }
            else
            {
                // With no local instance found, only the default program directory is probed.
                foreach (string file in GetSmoDirs(@"C:\Program Files\Microsoft SQL Server\"))
                {
                    if (File.Exists(file) && !dirs.Contains(file))
                    {
                        dirs.Add(file);
                    }
                }
            }

            return dirs.ToArray();
        }

        private static string[] GetSmoDirs(string sqlProgramDir)
        {
            string path = @"\SDK\Assemblies\Microsoft.SqlServer.Smo.dll";

            // Ordered from 140 down to 80 so newer SMO versions come first; each entry is only a
            // candidate, and the caller keeps only the paths that exist.
            string[] dirs = new string[]
                {
                    Path.Combine(sqlProgramDir, "140" + path),
                    Path.Combine(sqlProgramDir, "130" + path),
                    Path.Combine(sqlProgramDir, "120" + path),
                    Path.Combine(sqlProgramDir, "110" + path),
                    Path.Combine(sqlProgramDir, "100" + path),
                    Path.Combine(sqlProgramDir, "90" + path),
                    Path.Combine(sqlProgramDir, "80" + path),
                };

            // An x64 process also looks in C:\Program Files for a directory given under C:\Program Files (x86).
            if (EnvironmentEx.Is64BitProcess)
            {
                string sqlProgramDirX64 = sqlProgramDir;

                if (sqlProgramDirX64.StartsWith(@"C:\Program Files (x86)\", StringComparison.InvariantCultureIgnoreCase))
                {
                    sqlProgramDirX64 = @"C:\Program Files\" + sqlProgramDirX64.Substring(@"C:\Program Files (x86)\".Length);

                    string[] sqlProgramDirs = GetSmoDirs(sqlProgramDirX64);
                    // The array doubles from 7 to 14, and the 7 paths for the C:\Program Files
                    // counterpart fill the second half, so x86 candidates are still tried first;
                    // for example, C:\Program Files (x86)\Microsoft SQL Server\ also yields
                    // candidates under C:\Program Files\Microsoft SQL Server\.
                    Array.Resize(ref dirs, dirs.Length * 2);
                    Array.Copy(sqlProgramDirs, 0, dirs, sqlProgramDirs.Length, sqlProgramDirs.Length);
                }
            }
            
            return dirs;
        }

        /// <summary>
        /// Enumerates database servers than can be used as SMO objects or System.Data objects to connect.
        /// </summary>
        /// <returns></returns>
        public static DataTable EnumAvailableSqlServers(bool localOnly)
        {
            if (SmoInfo.IsSmoLoaded)
                return SmoExecutor.EnumAvailableSqlServersInternal(localOnly);

            // Without SMO, instances come from SqlDataSourceEnumerator, and localOnly has no
            // effect on this path.
            return SqlDataSourceEnumerator.Instance.GetDataSources();
        }

        public static bool IsSmoLoaded
        {
            get { return SmoInfo._isSmoLoaded; }
        }
    }
}
