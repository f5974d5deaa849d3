namespace GarteRen.WF.Controls.Runtime.InteropServices
{
    /// <summary>
    /// The parsing path of a subfolder and whether it has subfolders of its own.
    /// </summary>
    internal class SimpleInfoHasSubFolder
    {
        internal SimpleInfoHasSubFolder(string fullPath, bool hasSubFolder)
        {
            FullPath = fullPath;
            HasSubFolder = hasSubFolder;
        }

        internal string FullPath { get; private set; }
        internal bool HasSubFolder { get; private set; }
    }
}
