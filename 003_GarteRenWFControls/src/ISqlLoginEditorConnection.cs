/*
 * Offers Connect overloads taking a connection string, an existing SqlConnection or a dialog
 * profile; each source also has a variant that additionally takes a login name.
 */
#region using

using System.Data.SqlClient;

#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlLoginEditorConnection
    {
        void Connect(string connection);
        void Connect(SqlConnection connection);
        void Connect(ISqlConnectionDialogProfile profile);

        void Connect(string connection, string loginName);
        void Connect(SqlConnection connection, string loginName);
        void Connect(ISqlConnectionDialogProfile profile, string loginName);
    }
}
