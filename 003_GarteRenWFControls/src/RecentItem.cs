using System;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// A folder of the recent-path list of WindowsExplorer: its path, the shortcut of the user's
    /// Recent folder that points to it (null for a folder visited in this session only) and when
    /// it was used.
    /// </summary>
    internal class RecentItem
    {
        internal RecentItem(string path, string linkPath, DateTime time)
        {
            Path = path;
            LinkPath = linkPath;
            Time = time;
        }

        internal string Path { get; private set; }

        internal string LinkPath { get; private set; }

        internal DateTime Time { get; private set; }

        /// <summary>
        /// The path, as the path combo box shows it.
        /// </summary>
        public override string ToString()
        {
            return Path;
        }
    }
}
