/*
 * Groups the strings of WindowsExplorer that follow the language: column headers, default names
 * for new items, group names, menu captions, toolbar tooltips and label captions, so that a change
 * of Languages swaps them together.
 */
namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The texts of WindowsExplorer; UserControlBase loads each from ResourcesLang under
    /// "IWindowsExplorerLanguage_" and the property name.
    /// </summary>
    internal interface IWindowsExplorerLanguage
    {
        /// <summary>
        /// Headers of the five columns FileDirInfoSorter orders by (name, date modified, type,
        /// size, attributes), plus one for free space.
        /// </summary>
        string ColumnHeaderAttributesText { get; set; }
        string ColumnHeaderDateModifiedText { get; set; }
        string ColumnHeaderFreeSpaceText { get; set; }
        string ColumnHeaderNameText { get; set; }
        string ColumnHeaderSizeText { get; set; }
        string ColumnHeaderTypeText { get; set; }
        string DefaultNameForNewFolder { get; set; }
        string DefaultNameForNewTextDocument { get; set; }
        /// <summary>
        /// Captions of two list groups: network computers, and items that have no identified group.
        /// </summary>
        string GroupNameNetworkComputer { get; set; }
        string GroupNameUnidentified { get; set; }
        /// <summary>
        /// MenuItemEmptyRecycleBin and MenuItemEmptyRestore lack the Text suffix, yet they are
        /// loaded the same way, under the prefix and their own property name.
        /// </summary>
        string MenuItemCollapseText { get; set; }
        string MenuItemCopyText { get; set; }
        string MenuItemCreateShortcutText { get; set; }
        string MenuItemCutText { get; set; }
        string MenuItemDeleteText { get; set; }
        string MenuItemEmptyRecycleBin { get; set; }
        string MenuItemEmptyRestore { get; set; }
        string MenuItemExpandText { get; set; }
        string MenuItemFolderText { get; set; }
        string MenuItemNewText { get; set; }
        string MenuItemOpenText { get; set; }
        string MenuItemPasteText { get; set; }
        string MenuItemPropertiesText { get; set; }
        string MenuItemRefreshText { get; set; }
        string MenuItemRenameText { get; set; }
        string MenuItemTextDocumentText { get; set; }
        string ToolStripButtonBackToolTipText { get; set; }
        string ToolStripButtonDeleteRecentPathToolTipText { get; set; }
        string ToolStripButtonDeleteToolTipText { get; set; }
        string ToolStripButtonForwardToolTipText { get; set; }
        string ToolStripButtonGroupByToolTipText { get; set; }
        string ToolStripButtonNewFolderToolTipText { get; set; }
        string ToolStripButtonNewTextDocumentToolTipText { get; set; }
        string ToolStripButtonRefreshToolTipText { get; set; }
        string ToolStripButtonUpPathToolTipText { get; set; }
        /// <summary>
        /// Caption of the elements count label, which
        /// IWindowsExplorerVisible.VisibleLabelElementsCount can hide, and of the navigator label.
        /// </summary>
        string ToolStripLabelElementsText { get; set; }
        string ToolStripLabelNavigatorText { get; set; }
    }
}
