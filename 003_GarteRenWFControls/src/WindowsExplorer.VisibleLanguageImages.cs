/*
 * Exposes designer-visible properties that relabel, show or hide, or re-image the explorer's child
 * toolbar items, menu items and list columns. Most text properties read a child item's Text or
 * ToolTipText directly and write it only when the new value differs. Several setters copy one
 * value to a details-menu item and its navigation-menu twin, while the getter reads only the
 * details item. Column header texts are mirrored in private fields that the getters return. A few
 * properties only store a string in a field for code elsewhere to read, and
 * VisibleAttributesColumn adds or removes a list column and empties _cacheItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
	public partial class WindowsExplorer : UserControlBase, IWindowsExplorer, IWindowsExplorerLanguage, IWindowsExplorerVisible, IWindowsExplorerMenuImage
	{
		/// <summary>
		/// Shows or hides the elements label and the count item together; only tslElements is
		/// consulted when reading the value back.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerVisible_VisibleLabelElementsCount_SUMMARY")]
		[Category("WindowsExplorer - Visible")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(true)]
		public bool VisibleLabelElementsCount
		{
			// When tslElements has been pushed into the overflow, the getter reports true whatever
			// Visible returns; otherwise it returns Visible. For example, a label in the overflow
			// with Visible false still reads as true.
			get => this.tslElements.Placement == ToolStripItemPlacement.Overflow ? true : this.tslElements.Visible;
			set
			{
				// The chained assignment gives the label and the count the same value, so the two
				// items always switch together.
				this.tslElementsCount.Visible = this.tslElements.Visible = value;
				// Runs after both items have changed, so VisibleExplorerPanelSeparators sees the
				// new visibility of the label and the count.
				this.VisibleExplorerPanelSeparators();
			}
		}

		/// <summary>
		/// Backed by _visibleAttributesColumn rather than by checking lvf.Columns, so the getter
		/// returns the last value set even if the column collection is changed elsewhere.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerVisible_VisibleAttributesColumn_SUMMARY")]
		[Category("WindowsExplorer - Visible")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(true)]
		public bool VisibleAttributesColumn
		{
			get => this._visibleAttributesColumn;
			set
			{
				// An unchanged value returns at once, skipping the redraw suspension and the cache
				// clear below.
				if (this._visibleAttributesColumn != value)
				{
					// Suspends redrawing of lvf while its columns change; the matching EndUpdate
					// is the last step of this branch.
					this.lvf.BeginUpdate();
					if (value)
					{
						// The Contains check keeps lvcAttributes from being added a second time;
						// Add appends it after whatever columns are already present.
						if (!this.lvf.Columns.Contains(this.lvcAttributes))
							this.lvf.Columns.Add(this.lvcAttributes);
					}
					else
					{
						// Removes the column only if it is present, so hiding an already hidden
						// column does nothing to lvf.
						if (this.lvf.Columns.Contains(this.lvcAttributes))
							this.lvf.Columns.Remove(this.lvcAttributes);
					}
					// The field changes only after the column collection has been updated to match
					// it.
					this._visibleAttributesColumn = value;
					// Empties _cacheItems on every toggle, so nothing cached before the column set
					// changed is reused afterwards.
					this._cacheItems.Clear();
					// Closes the BeginUpdate above, so lvf repaints once with the final column
					// set.
					this.lvf.EndUpdate();
				}
			}
		}

		/// <summary>
		/// DefaultValue only tells the designer which value it need not serialize; the real
		/// starting text is whatever the menu item already holds.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemExpandText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Rozwiń")]
		public string MenuItemExpandText
		{
			// Reads the menu item's Text directly, so this property has no backing field of its
			// own.
			get => this.tsmiNavigationExpand.Text;
			set
			{
				// String != compares by value, so assigning the same text again leaves the item
				// untouched; this guard-then-assign shape repeats in most setters below.
				if (this.tsmiNavigationExpand.Text != value)
					this.tsmiNavigationExpand.Text = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemCollapseText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Zwiń")]
		public string MenuItemCollapseText
		{
			get => this.tsmiNavigationCollapse.Text;
			set
			{
				if (this.tsmiNavigationCollapse.Text != value)
					this.tsmiNavigationCollapse.Text = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemOpenText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Otwórz")]
		public string MenuItemOpenText
		{
			// Only tsmiDetailsOpen is renamed; no navigation-menu item is tied to this text.
			get => this.tsmiDetailsOpen.Text;
			set
			{
				if (this.tsmiDetailsOpen.Text != value)
					this.tsmiDetailsOpen.Text = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemRefreshText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Odśwież")]
		public string MenuItemRefreshText
		{
			// The getter reads only the details-menu item, although the setter also writes the
			// navigation-menu item.
			get => this.tsmiDetailsRefresh.Text;
			set
			{
				// Only the details item's text is compared, so both items are written only when
				// that text differs from value.
				if (this.tsmiDetailsRefresh.Text != value)
				{
					// The same string goes to the details and navigation refresh items, keeping
					// both menus' labels equal.
					this.tsmiDetailsRefresh.Text = value;
					this.tsmiNavigationRefresh.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemEmptyRecycleBin_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Opróżnij kosz")]
		public string MenuItemEmptyRecycleBin
		{
			// Like MenuItemRefreshText: reads the details item and writes the value to both
			// recycle-bin items.
			get => this.tsmiDetailsEmptyRecycleBin.Text;
			set
			{
				if (this.tsmiDetailsEmptyRecycleBin.Text != value)
				{
					this.tsmiDetailsEmptyRecycleBin.Text = value;
					this.tsmiNavigationEmptyRecycleBin.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemEmptyRestore_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Przywróć")]
		public string MenuItemEmptyRestore
		{
			// Reads tsmiDetailsRestore; the setter also renames tsmiNavigationRestore when the
			// details text differs.
			get => this.tsmiDetailsRestore.Text;
			set
			{
				if (this.tsmiDetailsRestore.Text != value)
				{
					this.tsmiDetailsRestore.Text = value;
					this.tsmiNavigationRestore.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemPasteText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Wklej")]
		public string MenuItemPasteText
		{
			// Reads the details paste item; the setter updates both paste items together.
			get => this.tsmiDetailsPaste.Text;
			set
			{
				if (this.tsmiDetailsPaste.Text != value)
				{
					this.tsmiDetailsPaste.Text = value;
					this.tsmiNavigationPaste.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemCutText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Wytnij")]
		public string MenuItemCutText
		{
			// Only the details-menu cut item takes this text.
			get => this.tsmiDetailsCut.Text;
			set
			{
				if (this.tsmiDetailsCut.Text != value)
					this.tsmiDetailsCut.Text = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemCopyText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Kopiuj")]
		public string MenuItemCopyText
		{
			// Only the details-menu copy item takes this text.
			get => this.tsmiDetailsCopy.Text;
			set
			{
				if (this.tsmiDetailsCopy.Text != value)
					this.tsmiDetailsCopy.Text = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemNewText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Nowy")]
		public string MenuItemNewText
		{
			// Reads tsmiDetailsNew; the setter renames both "new" items when the details text
			// differs.
			get => this.tsmiDetailsNew.Text;
			set
			{
				if (this.tsmiDetailsNew.Text != value)
				{
					this.tsmiDetailsNew.Text = value;
					this.tsmiNavigationNew.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemFolderText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Folder")]
		public string MenuItemFolderText
		{
			// The folder label is written to both new-folder items; the getter reports the details
			// one.
			get => this.tsmiDetailsNewFolder.Text;
			set
			{
				if (this.tsmiDetailsNewFolder.Text != value)
				{
					this.tsmiDetailsNewFolder.Text = value;
					this.tsmiNavigationNewFolder.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemTextDocumentText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Dokument tekstowy")]
		public string MenuItemTextDocumentText
		{
			// Only the details-menu text-document item is renamed.
			get => this.tsmiDetailsNewTextDocument.Text;
			set
			{
				if (this.tsmiDetailsNewTextDocument.Text != value)
					this.tsmiDetailsNewTextDocument.Text = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemCreateShortcutText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Utwórz skrót")]
		public string MenuItemCreateShortcutText
		{
			// Only the details-menu shortcut item is renamed.
			get => this.tsmiDetailsCreateShortcut.Text;
			set
			{
				if (this.tsmiDetailsCreateShortcut.Text != value)
					this.tsmiDetailsCreateShortcut.Text = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemDeleteText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Usuń")]
		public string MenuItemDeleteText
		{
			// Reads tsmiDetailsDelete; the setter renames both delete items together.
			get => this.tsmiDetailsDelete.Text;
			set
			{
				if (this.tsmiDetailsDelete.Text != value)
				{
					this.tsmiDetailsDelete.Text = value;
					this.tsmiNavigationDelete.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemRenameText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Zmień nazwę")]
		public string MenuItemRenameText
		{
			// Reads tsmiDetailsRename; the setter renames both rename items together.
			get => this.tsmiDetailsRename.Text;
			set
			{
				if (this.tsmiDetailsRename.Text != value)
				{
					this.tsmiDetailsRename.Text = value;
					this.tsmiNavigationRename.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_MenuItemPropertiesText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Właściwości")]
		public string MenuItemPropertiesText
		{
			// Reads tsmiDetailsProperties; the setter renames both properties items together.
			get => this.tsmiDetailsProperties.Text;
			set
			{
				if (this.tsmiDetailsProperties.Text != value)
				{
					this.tsmiDetailsProperties.Text = value;
					this.tsmiNavigationProperties.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripButtonBackToolTipText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Wstecz")]
		public string ToolStripButtonBackToolTipText
		{
			// Tooltip texts from here on change only ToolTipText, never the button's Text.
			get => this.tsbBack.ToolTipText;
			set
			{
				if (this.tsbBack.ToolTipText != value)
					this.tsbBack.ToolTipText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripButtonForwardToolTipText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Dalej")]
		public string ToolStripButtonForwardToolTipText
		{
			get => this.tsbForward.ToolTipText;
			set
			{
				if (this.tsbForward.ToolTipText != value)
					this.tsbForward.ToolTipText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripButtonDeleteRecentPathToolTipText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Usuń ścieżkę z listy")]
		public string ToolStripButtonDeleteRecentPathToolTipText
		{
			get => this.tsbDeleteRecentPath.ToolTipText;
			set
			{
				if (this.tsbDeleteRecentPath.ToolTipText != value)
					this.tsbDeleteRecentPath.ToolTipText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripLabelNavigatorText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Nawigator")]
		public string ToolStripLabelNavigatorText
		{
			// Changes the visible Text of the navigator label rather than a tooltip.
			get => this.tslNavigator.Text;
			set
			{
				if (this.tslNavigator.Text != value)
					this.tslNavigator.Text = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripButtonNewFolderToolTipText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Nowy folder")]
		public string ToolStripButtonNewFolderToolTipText
		{
			get => this.tsbNewFolder.ToolTipText;
			set
			{
				if (this.tsbNewFolder.ToolTipText != value)
					this.tsbNewFolder.ToolTipText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripButtonNewTextDocumentToolTipText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Nowy dokument tekstowy")]
		public string ToolStripButtonNewTextDocumentToolTipText
		{
			get => this.tsbNewTextDocument.ToolTipText;
			set
			{
				if (this.tsbNewTextDocument.ToolTipText != value)
					this.tsbNewTextDocument.ToolTipText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripButtonDeleteToolTipText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Usuń [Delete]")]
		public string ToolStripButtonDeleteToolTipText
		{
			// The default text carries the key name in brackets; the setter stores whatever string
			// it is given, with no key handling.
			get => this.tsbDelete.ToolTipText;
			set
			{
				if (this.tsbDelete.ToolTipText != value)
					this.tsbDelete.ToolTipText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripButtonUpPathToolTipText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("W górę ścieżki [Backspace]")]
		public string ToolStripButtonUpPathToolTipText
		{
			get => this.tsbUpPath.ToolTipText;
			set
			{
				if (this.tsbUpPath.ToolTipText != value)
					this.tsbUpPath.ToolTipText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripButtonRefreshToolTipText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Odśwież [F5]")]
		public string ToolStripButtonRefreshToolTipText
		{
			get => this.tsbRefresh.ToolTipText;
			set
			{
				if (this.tsbRefresh.ToolTipText != value)
					this.tsbRefresh.ToolTipText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripButtonGroupByToolTipText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Grupuj")]
		public string ToolStripButtonGroupByToolTipText
		{
			get => this.tsbGroupBy.ToolTipText;
			set
			{
				if (this.tsbGroupBy.ToolTipText != value)
					this.tsbGroupBy.ToolTipText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ToolStripLabelElementsText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Elementów:")]
		public string ToolStripLabelElementsText
		{
			// Sets the caption of tslElements, the same label whose visibility
			// VisibleLabelElementsCount reads.
			get => this.tslElements.Text;
			set
			{
				if (this.tslElements.Text != value)
					this.tslElements.Text = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ColumnHeaderNameText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Nazwa")]
		public string ColumnHeaderNameText
		{
			// The getter returns _columnHeaderNameText, not the header's current Text, so a header
			// renamed elsewhere is not reflected here.
			get => this._columnHeaderNameText;
			set
			{
				if (this._columnHeaderNameText != value)
				{
					// The header is looked up by its key "lvcName"; if no column with that key is
					// in lvf.Columns, the indexer yields null and this line throws.
					this.lvf.Columns["lvcName"].Text = value;
					// The field is written after the header, so a throw on the line above leaves
					// the field at its previous value.
					this._columnHeaderNameText = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ColumnHeaderDateModifiedText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Data modyfikacji")]
		public string ColumnHeaderDateModifiedText
		{
			get => this._columnHeaderDateModifiedText;
			set
			{
				if (this._columnHeaderDateModifiedText != value)
				{
					// Same lookup-then-store order as ColumnHeaderNameText, keyed by
					// "lvcDateModified".
					this.lvf.Columns["lvcDateModified"].Text = value;
					this._columnHeaderDateModifiedText = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ColumnHeaderTypeText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Typ")]
		public string ColumnHeaderTypeText
		{
			get => this._columnHeaderTypeText;
			set
			{
				if (this._columnHeaderTypeText != value)
				{
					// Same lookup-then-store order, keyed by "lvcType".
					this.lvf.Columns["lvcType"].Text = value;
					this._columnHeaderTypeText = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ColumnHeaderSizeText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Rozmiar")]
		public string ColumnHeaderSizeText
		{
			get => this._columnHeaderSizeText;
			set
			{
				if (this._columnHeaderSizeText != value)
				{
					// Same lookup-then-store order, keyed by "lvcSize".
					this.lvf.Columns["lvcSize"].Text = value;
					this._columnHeaderSizeText = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ColumnHeaderAttributesText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Atrybuty")]
		public string ColumnHeaderAttributesText
		{
			get => this._columnHeaderAttributesText;
			set
			{
				if (this._columnHeaderAttributesText != value)
				{
					// Uses the lvcAttributes field instead of a key lookup, so the text can be set
					// even while VisibleAttributesColumn has taken that column out of lvf.
					this.lvcAttributes.Text = value;
					this._columnHeaderAttributesText = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_ColumnHeaderFreeSpaceText_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Wolne miejsce")]
		public string ColumnHeaderFreeSpaceText
		{
			// Only _columnHeaderFreeSpaceText is stored; no header in lvf is touched by this
			// setter.
			get => this._columnHeaderFreeSpaceText;
			set
			{
				if (this._columnHeaderFreeSpaceText != value)
					this._columnHeaderFreeSpaceText = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_DefaultNameForNewFolder_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Nowy folder")]
		public string DefaultNameForNewFolder
		{
			// Only stored in _defaultNameNewFolder; nothing on screen changes when it is set.
			get => this._defaultNameNewFolder;
			set
			{
				if (this._defaultNameNewFolder != value)
					this._defaultNameNewFolder = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_DefaultNameForNewTextDocument_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Nowy dokument tekstowy")]
		public string DefaultNameForNewTextDocument
		{
			// Only stored in _defaultNameNewTextDocument; no control is updated here.
			get => this._defaultNameNewTextDocument;
			set
			{
				if (this._defaultNameNewTextDocument != value)
					this._defaultNameNewTextDocument = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_GroupNameUnidentified_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Niezidentyfikowany")]
		public string GroupNameUnidentified
		{
			// Only stored in _groupNameUnidentified; existing list groups are not renamed by this
			// setter.
			get => this._groupNameUnidentified;
			set
			{
				if (this._groupNameUnidentified != value)
					this._groupNameUnidentified = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorerLanguage_GroupNameNetworkComputer_SUMMARY")]
		[Category("WindowsExplorer - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Komputer")]
		public string GroupNameNetworkComputer
		{
			// Only stored in _groupNameNetworkComputer, like GroupNameUnidentified.
			get => this._groupNameNetworkComputer;
			set
			{
				if (this._groupNameNetworkComputer != value)
					this._groupNameNetworkComputer = value;
			}
		}

		/// <summary>
		/// The tuple assignment gives the details and navigation refresh items the same Image
		/// instance; the getter reads only the details item. These image setters have no equality
		/// guard, so every assignment is written through.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_MenuItemRefreshImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image MenuItemRefreshImage { get => tsmiDetailsRefresh.Image; set => (this.tsmiDetailsRefresh.Image, this.tsmiNavigationRefresh.Image) = (value, value); }

		/// <summary>
		/// Both paste items receive the same image; the getter reports the details item's image.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_MenuItemPasteImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image MenuItemPasteImage { get => tsmiDetailsPaste.Image; set => (this.tsmiDetailsPaste.Image, this.tsmiNavigationPaste.Image) = (value, value); }

		/// <summary>
		/// Only the details-menu cut item carries this image.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_MenuItemCutImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image MenuItemCutImage { get => tsmiDetailsCut.Image; set => this.tsmiDetailsCut.Image = value; }

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_MenuItemCopyImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image MenuItemCopyImage { get => tsmiDetailsCopy.Image; set => this.tsmiDetailsCopy.Image = value; }

		/// <summary>
		/// The folder image goes to both new-folder items, mirroring MenuItemFolderText.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_MenuItemFolderImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image MenuItemFolderImage { get => tsmiDetailsNewFolder.Image; set => (this.tsmiDetailsNewFolder.Image, this.tsmiNavigationNewFolder.Image) = (value, value); }

		/// <summary>
		/// Only the details-menu text-document item carries this image.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_MenuItemTextDocumentImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image MenuItemTextDocumentImage { get => tsmiDetailsNewTextDocument.Image; set => this.tsmiDetailsNewTextDocument.Image = value; }

		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_MenuItemCreateShortcutImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image MenuItemCreateShortcutImage { get => tsmiDetailsCreateShortcut.Image; set => this.tsmiDetailsCreateShortcut.Image = value; }

		/// <summary>
		/// Both delete items receive the same image; the getter reads the details item.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_MenuItemDeleteImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image MenuItemDeleteImage { get => tsmiDetailsDelete.Image; set => (this.tsmiDetailsDelete.Image, this.tsmiNavigationDelete.Image) = (value, value); }

		/// <summary>
		/// Both rename items receive the same image; the getter reads the details item.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_MenuItemRenameImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image MenuItemRenameImage { get => tsmiDetailsRename.Image; set => (this.tsmiDetailsRename.Image, this.tsmiNavigationRename.Image) = (value, value); }

		/// <summary>
		/// Sets the toolbar back button's image, the same button whose tooltip
		/// ToolStripButtonBackToolTipText sets.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_ButtonBackImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image ButtonBackImage { get => tsbBack.Image; set => this.tsbBack.Image = value; }

		/// <summary>
		/// Sets the forward button's image; its tooltip comes from
		/// ToolStripButtonForwardToolTipText.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IWindowsExplorer_ButtonForwardImage_SUMMARY")]
		[Category("WindowsExplorer")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image ButtonForwardImage { get => tsbForward.Image; set => this.tsbForward.Image = value; }
	}
}
