using System;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Provides data for the PathChanged event of WindowsExplorer.
    /// </summary>
    public class WindowsExplorerEventArgs : EventArgs
    {
        internal WindowsExplorerEventArgs(string path)
        {
            Path = path;
        }

        /// <summary>
        /// The path that the explorer shows now: a folder, a drive or a shell folder such as My
        /// Computer ("::{CLSID}").
        /// </summary>
        public string Path { get; private set; }
    }
}
