/*
 * Pairs menu item images (refresh, paste, cut, copy, new folder or text document, shortcut,
 * delete, rename) with toolbar images for navigation, new items, deletion, refresh and grouping.
 */
using System.Drawing;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The images of the menus and buttons of WindowsExplorer.
    /// </summary>
    internal interface IWindowsExplorer
    {
        Image MenuItemRefreshImage { get; set; }
        Image MenuItemPasteImage { get; set; }
        Image MenuItemCutImage { get; set; }
        Image MenuItemCopyImage { get; set; }
        Image MenuItemFolderImage { get; set; }
        Image MenuItemTextDocumentImage { get; set; }
        Image MenuItemCreateShortcutImage { get; set; }
        Image MenuItemDeleteImage { get; set; }
        Image MenuItemRenameImage { get; set; }
        /// <summary>
        /// Each of the nine Button images has a ToolStripButton…ToolTipText with the same middle
        /// name in IWindowsExplorerLanguage, e.g. ButtonUpPathImage and
        /// ToolStripButtonUpPathToolTipText.
        /// </summary>
        Image ButtonBackImage { get; set; }
        Image ButtonForwardImage { get; set; }
        Image ButtonDeleteRecentPathImage { get; set; }
        Image ButtonNewFolderImage { get; set; }
        Image ButtonNewTextDocumentImage { get; set; }
        Image ButtonDeleteImage { get; set; }
        Image ButtonUpPathImage { get; set; }
        Image ButtonRefreshImage { get; set; }
        Image ButtonGroupByImage { get; set; }
    }
}
