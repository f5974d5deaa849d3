/*
 * Picks a UI language and reapplies localized resource values to Windows Forms controls.
 * GetLanguageCode reads the saved setting and falls back to the installed OS UI culture.
 * SetResourcesLanguage then switches the current thread's cultures. The Refresh methods walk
 * controls, menu items and column collections, calling ApplyResources with each item's Name as the
 * resource key prefix. ApplyResources resolves values against the current UI culture, so the
 * culture must be set first.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

namespace GarteRen.LicenseManager.Globalization
{
    static class LanguageManager
    {
        public static string GetLanguageCode()
        {
            // An empty setting, or "system" in any letter case, selects the OS install language.
            if (string.IsNullOrEmpty(Properties.Settings.Default.LanguageCode) || Properties.Settings.Default.LanguageCode.ToLower() == "system")
            {
                return CultureInfo.InstalledUICulture.Name.ToLower();
            }
            else
            {
                return Properties.Settings.Default.LanguageCode.ToLower();
            }
        }

        public static string SetResourcesLanguage(string languageCode)
        {
            // An unrecognized code makes the CultureInfo constructor throw before either culture
            // changes.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageCode.ToLower());
            Thread.CurrentThread.CurrentCulture = new CultureInfo(languageCode.ToLower());
            // Returns the culture's canonical name, so "EN-us" comes back as "en-US".
            return Thread.CurrentThread.CurrentUICulture.Name;
        }
        public static void RefreshToolStripItemCollection(ToolStripItemCollection tsic, ComponentResourceManager resources)
        {
            foreach (ToolStripItem item in tsic)
            {
                resources.ApplyResources(item, item.Name);
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    // Only menu items are descended into, which reaches submenus at any depth.
                    RefreshToolStripItemCollection(menuItem.DropDownItems, resources);
                }
            }
        }

        public static void RefreshColumnHeaderCollection(ListView.ColumnHeaderCollection chc, ComponentResourceManager resources)
        {
            foreach (ColumnHeader item in chc)
            {
                resources.ApplyResources(item, item.Name);
            }
        }

        public static void RefreshDataGridViewColumnCollection(DataGridViewColumnCollection dgvcc, ComponentResourceManager resources)
        {
            foreach (DataGridViewColumn item in dgvcc)
            {
                resources.ApplyResources(item, item.Name);
            }
        }

        public static void RefreshControlCollection(Control control, ComponentResourceManager resources)
        {
            // UserControls, together with everything they contain, are left untouched.
            if (!(control is UserControl))
            {
                resources.ApplyResources(control, control.Name);

                foreach (Control subControl in control.Controls)
                {
                    if (!(subControl is UserControl))
                    {
                        resources.ApplyResources(subControl, subControl.Name);
                        // Nested containers recurse, so the whole child tree is covered.
                        if (subControl.Controls.Count > 0)
                        {
                            RefreshControlCollection(subControl, resources);
                        }
                    }
                }
            }
        }
    }
}
