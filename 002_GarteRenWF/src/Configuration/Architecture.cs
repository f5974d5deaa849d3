/*
 * The registry views that NetFrameworkInformator reads: the 32-bit view, the 64-bit view, or both.
 * Declared here, in the informator's own namespace, so that the name does not bind to
 * System.Runtime.InteropServices.Architecture, which that file also imports.
 */
namespace GarteRen.WF.Configuration
{
    /// <summary>
    /// Processor architecture of a .NET Framework installation.
    /// </summary>
    public enum Architecture
    {
        /// <summary>
        /// 32-bit (on a 64-bit Windows: the WOW6432Node view).
        /// </summary>
        X86,
        /// <summary>
        /// 64-bit.
        /// </summary>
        X64,
        /// <summary>
        /// Both views; a query, never the architecture of one entry.
        /// </summary>
        Both
    }
}
