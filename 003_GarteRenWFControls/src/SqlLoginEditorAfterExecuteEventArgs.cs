using System;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The SqlLoginEditor has run the script of the login on the server (OK).
    /// </summary>
    public class SqlLoginEditorAfterExecuteEventArgs : EventArgs
    {
        internal SqlLoginEditorAfterExecuteEventArgs(string loginName, bool created)
        {
            LoginName = loginName;
            Created = created;
        }

        /// <summary>
        /// The name of the login as it now stands on the server.
        /// </summary>
        public string LoginName { get; private set; }

        /// <summary>
        /// True when the login was created, false when it was altered.
        /// </summary>
        public bool Created { get; private set; }
    }
}
