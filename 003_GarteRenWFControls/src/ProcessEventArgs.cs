using System.ComponentModel;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Provides data for the BeginStartProcess event of WindowsExplorer, raised before an item
    /// is opened or run; setting Cancel keeps it from starting.
    /// </summary>
    public class ProcessEventArgs : CancelEventArgs
    {
        internal ProcessEventArgs(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// The file, program or shortcut to start.
        /// </summary>
        public string FileName { get; private set; }
    }
}
