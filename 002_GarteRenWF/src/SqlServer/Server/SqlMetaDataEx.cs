/*
 * Looks up SqlMetaData entries by SQL type name or by DbType in an internal defaults array, which
 * is read once by reflection from the private sxm_rgDefaults field.
 */
using System.Data.SqlTypes;
using System.Data;
using SqlServer = Microsoft.SqlServer;
using Microsoft.SqlServer.Server;

using GarteRen.WF.Reflection;

namespace GarteRen.WF.SqlServer.Server
{
    public static class SqlMetaDataEx
    {
        private static SqlMetaData[] MSqlMetaData = GarteRen.WF.Reflection.FieldInfoEx.GetValue<Microsoft.SqlServer.Server.SqlMetaData[]>(new Microsoft.SqlServer.Server.SqlMetaData("", System.Data.SqlDbType.Int), "sxm_rgDefaults");

        public static SqlMetaData GetFromSqlTypeName(string typeName)
        {
            // Linear scan with an exact, case-sensitive match; returns the first matching entry,
            // or null when none matches.
            foreach (SqlMetaData item in MSqlMetaData)
            {
                if (item.TypeName == typeName)
                {
                    return item;
                }
            }

            return null;
        }

        public static SqlMetaData GetFromDbType(System.Data.DbType dbType)
        {
            foreach (SqlMetaData item in MSqlMetaData)
            {
                // Several SQL types can share one DbType, so only the first of them in array order
                // is returned.
                if (item.DbType == dbType)
                {
                    return item;
                }
            }

            return null;
        }

    }
}
