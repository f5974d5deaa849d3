using System.IO;

namespace GarteRen.WF.Controls.IO.Compression.Packaging
{
    /// <summary>
    /// Used to construct MemoryStream objects. The warden is notified when each MemoryStream is
    /// destroyed to prevent memory leaks.
    /// </summary>
    interface ITrackingMemoryStreamFactory
    {
        MemoryStream Create();
        MemoryStream Create(int capacity);

        /// <summary>
        /// Used by owned MemoryStream objects to report memory usage.
        /// </summary>
        /// <param name="delta">the change to the current usage, in bytes.</param>
        /// <remarks>
        /// MemoryStream doesn't provide a usable interface for this, so we have to implement
        /// it outside.
        /// </remarks>
        void ReportMemoryUsageDelta(int delta);
    }
}
