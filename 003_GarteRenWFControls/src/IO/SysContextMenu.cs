/*
 * Wraps the Shell IContextMenu for one or more items that share a parent IShellFolder.
 * GetCommands, ExecuteCommand and Show each get the menu through GetUIObjectOf and have it fill a
 * new popup menu whose command IDs start at 1. GetCommands then lists the items, ExecuteCommand
 * runs the item whose verb matches a given name, and Show displays the menu at a point and runs
 * the item the user picks. A command ID becomes a verb offset by subtracting 1, both for
 * GetCommandString and for InvokeCommand. Every call releases the COM object and destroys the
 * popup in a finally block, so nothing is kept between calls. Two private helpers read one native
 * item's image or text from its command ID and menu handle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using GarteRen.WF.Runtime.InteropServices.ShellProvider;
using GarteRen.WF.Controls.Win32;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.Controls.IO.Packaging;
using NM = GarteRen.WF.Controls.Win32.NativeMethods;


namespace GarteRen.WF.Controls.IO
{
    /// <summary>
    /// Provides access to manipulate with a native Shell context menu (IContextMenu).
    /// </summary>
    internal class SysContextMenu
    {
        #region Internal windows messages wrappers

        /// <summary>
        /// Gets the image from the given native context menu item handle.
        /// </summary>
        /// <param name="menuCommandID"></param>
        /// <param name="menuHandle"></param>
        /// <returns></returns>
        private static Image GetNativeMenuItemImage(int menuCommandID, IntPtr menuHandle)
        {
            // A command ID of -1 or a zero handle cannot identify a menu item, so no image is
            // returned.
            if (menuCommandID == -1 || menuHandle == IntPtr.Zero)
                return null;

            var oMenuItemInfo = new NM.MENUITEMINFO_T_RW();

            oMenuItemInfo.fMask = (uint)NM.MENUITEMINFO_Mask.MIIM_BITMAP;
            oMenuItemInfo.fType = 0x80;
            oMenuItemInfo.wID = menuCommandID;

            NM.GetMenuItemInfo(new HandleRef(null, menuHandle),
                                     menuCommandID,
                                     false,
                                     oMenuItemInfo);
            // Values above 11 are treated as real bitmap handles, and the caller owns the Image
            // created from them.
            if (oMenuItemInfo.hbmpItem != IntPtr.Zero && oMenuItemInfo.hbmpItem.ToInt32() > 11)
            //The integer value of 11 is being used because special cases of
            //windows bitmaps will return a number between -1 and 11. These are things
            //such as the minimize button, restore button, close button icons, etc.
            {
                return System.Drawing.Image.FromHbitmap(oMenuItemInfo.hbmpItem);
            }
            else
            {
                // A value of 11 or less is one of the predefined menu bitmaps, as the comments
                // above and in the cases say. It is mapped to the matching caption button so a
                // substitute can be drawn. Values with no case, such as 1 or 4, leave -1 and the
                // method returns null.
                int iCaptionButton = -1;
                switch ((int)oMenuItemInfo.hbmpItem)
                {
                    case 5:  // HBMMENU_MBAR_CLOSE
                    case 6:  // HBMMENU_MBAR_CLOSE_D
                    case 8:  // HBMMENU_POPUP_CLOSE
                        iCaptionButton = (int)CaptionButton.Close;
                        break;
                    case 3:  // HBMMENU_MBAR_MINIMIZE
                    case 7:  // HBMMENU_MBAR_MINIMIZE_D
                    case 11: // HBMMENU_POPUP_MINIMIZE
                        iCaptionButton = (int)CaptionButton.Minimize;
                        break;
                    case 2:  // HBMMENU_MBAR_RESTORE
                    case 9:  // HBMMENU_POPUP_RESTORE
                        iCaptionButton = (int)CaptionButton.Restore;
                        break;
                    case 10: // HBMMENU_POPUP_MAXIMIZE
                        iCaptionButton = (int)CaptionButton.Maximize;
                        break;
                }

                if (iCaptionButton > -1)
                {
                    // The 16x16 bitmap gets a border drawn in the Control color, and then every
                    // Control-colored pixel is made transparent. This removes the border and the
                    // button's flat background and leaves only the glyph.
                    var bitmap = new Bitmap(16, 16);
                    using (var gfx = Graphics.FromImage(bitmap))
                    {
                        ControlPaint.DrawCaptionButton(gfx, new Rectangle(Point.Empty, bitmap.Size), (CaptionButton)iCaptionButton, ButtonState.Flat);
                        gfx.DrawRectangle(SystemPens.Control, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                    }
                    bitmap.MakeTransparent(SystemColors.Control);
                    return bitmap;
                }
            }
            return null;
        }



        /// <summary>
        /// Gets the text from the given native context menu item handle.
        /// </summary>
        private static string GetNativeMenuItemTextAndShortcut(int menuCommandID,
                                                               IntPtr menuHandle)
        {
            // Like the image helper, this returns null for an ID of -1 or a zero handle. It also
            // returns null when the item has no text.
            if (menuCommandID == -1 || menuHandle == IntPtr.Zero)
                return null;

            string strName = null;

            var oMenuItemInfo = new NM.MENUITEMINFO_T_RW();

            oMenuItemInfo.fMask = (uint)(NM.MENUITEMINFO_Mask.MIIM_STRING);
            oMenuItemInfo.fType = 0x40;
            oMenuItemInfo.wID = menuCommandID;
            oMenuItemInfo.dwTypeData = IntPtr.Zero;

            // The first call passes a null buffer, so it only reports the text length in cch. For
            // example, an item whose text is "Open" reports cch 4.
            NM.GetMenuItemInfo(new HandleRef(null, menuHandle), menuCommandID, false, oMenuItemInfo);

            if (oMenuItemInfo.cch > 0)
            {
                // The buffer is not guaranteed to have a \0 at the end, so make
                // sure we pass in one extra position to the unmanaged code.
                oMenuItemInfo.cch++;
                oMenuItemInfo.wID = menuCommandID;

                // Initialize unmanaged memory to hold the array.
                int size = oMenuItemInfo.cch * Marshal.SystemDefaultCharSize;
                // The buffer is sized in bytes. For "Open", cch becomes 5, and with 2-byte
                // characters that gives 10 bytes.
                IntPtr pMem = Marshal.AllocCoTaskMem(size);

                oMenuItemInfo.dwTypeData = pMem;
                try
                {
                    // The second call copies the text into the allocated buffer. The finally block
                    // frees the buffer even if this call or the string conversion throws.
                    NM.GetMenuItemInfo(new HandleRef(null, menuHandle), menuCommandID, false, oMenuItemInfo);                    

                    if (oMenuItemInfo.dwTypeData != IntPtr.Zero)
                    {
                        strName = Marshal.PtrToStringAuto(oMenuItemInfo.dwTypeData, (int)oMenuItemInfo.cch);
                    }

                }
                finally
                {
                    if (pMem != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(pMem);
                    }
                }

            }

            return strName;
        }

        #endregion Internal windows messages wrappers

        #region Windows Explorer Context Menu

        /// <summary>
        /// Gets the context menu items from the native context menu handle.
        /// </summary>
        internal static List<MenuItemInfo> GetCommands(IShellFolder parentFolder, IntPtr[] pidlChilds, IntPtr handle)
        {
            // The first entry of pidlChilds is passed by ref as the start of the array, so at
            // least one pidl is required. An empty array throws before any COM call is made.
            object oMenu;

            IContextMenu oContextMenu = null;
            IntPtr iMenuHandle = IntPtr.Zero;

            var commands = new List<MenuItemInfo>();

            var hr = parentFolder.GetUIObjectOf(IntPtr.Zero, pidlChilds.Length, ref pidlChilds[0], ref IdGuid.IID_IContextMenu, IntPtr.Zero, out oMenu);
            if (hr != 0)
            {
                // ThrowExceptionForHR throws only for failure HRESULTs. A nonzero success code
                // reaches the return and yields an empty list.
                Marshal.ThrowExceptionForHR(hr);

                return commands;
            }

            try
            {
                oContextMenu = (IContextMenu)oMenu;

                iMenuHandle = NM.CreatePopupMenu();
                // Command IDs are assigned from 1 up to 32767. Because of this, every later call
                // subtracts 1 to get the offset the menu expects.
                oContextMenu.QueryContextMenu(iMenuHandle, 0, 1, 32767, 0x00000014);


                int iCommandID = -1;

                var oCommandNameSB = new StringBuilder(260);
                var oMenuItemNameSB = new StringBuilder(260);

                int iMenuItemsCount = NM.GetMenuItemCount(new HandleRef(null, iMenuHandle));
                for (int i = 0; i < iMenuItemsCount; i++)
                {
                    // Both builders are cleared on each pass, so an item that yields no text or
                    // verb does not inherit the previous item's strings.
                    oMenuItemNameSB.Clear();
                    oCommandNameSB.Clear();


                    // GetMenuItemID returns -1 for an item that opens a submenu. Such items, and
                    // items without display text, skip the verb lookup and keep an empty command
                    // name.
                    iCommandID = NM.GetMenuItemID(new HandleRef(null, iMenuHandle), i);

                    NM.GetMenuString(iMenuHandle, (uint)i, oMenuItemNameSB, 260, NM.MenuFlags.MF_BYPOSITION);


                    try
                    {
                        if (iCommandID > 0 && oMenuItemNameSB.Length > 0)
                        {
                            // The verb is requested by offset: an item with ID 7 is asked for as
                            // offset 6. A handler that refuses this throws, and the catch ignores
                            // the error.
                            oContextMenu.GetCommandString(new UIntPtr((uint)(iCommandID - 1)), 0, IntPtr.Zero, oCommandNameSB, 260);
                        }
                    }
                    catch
                    {
                        // nem támogatja a parancsot lekérdezni, tok mindegy
                    }

                    var oMenuInfo = new NM.MENUITEMINFO_T_RW();
                    oMenuInfo.cbSize = Marshal.SizeOf(typeof(NM.MENUITEMINFO_T_RW));
                    oMenuInfo.fMask = (uint)NM.MENUITEMINFO_Mask.MIIM_STATE;
                    oMenuInfo.fType = 0x1;
                    oMenuInfo.wID = iCommandID;

                    // The item's state is looked up by command ID, not by position, because the
                    // third argument is false.
                    NM.GetMenuItemInfo(new HandleRef(null, iMenuHandle), iCommandID, false, oMenuInfo);

                    // Each item's ID, verb, display text and state go into the result in menu
                    // order.
                    commands.Add(new MenuItemInfo(iCommandID, oCommandNameSB.ToString(), oMenuItemNameSB.ToString(), oMenuInfo.fState, oMenuInfo.fType));

                }



                // The finally block still runs after this return, so the COM reference and the
                // popup menu are released on both the normal and the exception path.
                return commands;
            }
            finally
            {
                if (oContextMenu != null) Marshal.ReleaseComObject(oContextMenu);
                if (iMenuHandle != IntPtr.Zero)
                    NM.DestroyMenu(new HandleRef(null, iMenuHandle));
            }// try-finally
        }


        /// <summary>
        /// Executes a Shell command on the given object(s).
        /// </summary>
        internal static void ExecuteCommand(string command, IShellFolder parentFolder, IntPtr[] pidlChilds, IntPtr handle)
        {
            object oMenu;

            IContextMenu oContextMenu = null;
            IntPtr iMenuHandle = IntPtr.Zero;

            // The same precondition and HRESULT handling as in GetCommands apply: at least one
            // pidl, and a nonzero success code returns without doing anything.
            var hr = parentFolder.GetUIObjectOf(IntPtr.Zero,
                                               pidlChilds.Length,
                                               ref pidlChilds[0],
                                               ref IdGuid.IID_IContextMenu,
                                               IntPtr.Zero,
                                               out oMenu);
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
                return;
            }

            try
            {
                oContextMenu = (IContextMenu)oMenu;


                iMenuHandle = NM.CreatePopupMenu();

                oContextMenu.QueryContextMenu(iMenuHandle, 0, 1, 32767, 0x00000014);



                var commands = new Dictionary<int, string>();

                var oCommandNameSB = new StringBuilder(260);

                int iMenuItemsCount = NM.GetMenuItemCount(new HandleRef(null, iMenuHandle));

                for (int i = 0; i < iMenuItemsCount; i++)
                {
                    // Only the length of this builder matters here: it is the test for skipping
                    // items without display text. The verb string is collected separately.
                    NM.GetMenuString(iMenuHandle, (uint)i, oCommandNameSB, 260, NM.MenuFlags.MF_BYPOSITION);


                    var iCommandID = NM.GetMenuItemID(new HandleRef(null, iMenuHandle), i); ;
                    // Only items with a positive ID and a non-empty caption are asked for a verb.
                    // An item is recorded only if the handler returns S_OK, keyed by its command
                    // ID.
                    if (iCommandID > 0 && oCommandNameSB.Length > 0)
                    {
                        var oCommandHelpSB = new StringBuilder(260);
                        try
                        {
                            var oCommandResult = oContextMenu.GetCommandString(new UIntPtr((uint)(iCommandID - 1)),
                                        0,
                                        IntPtr.Zero,
                                        oCommandHelpSB,
                                        260);

                            if (oCommandResult == (int)NM.HRESULT.S_OK)
                            {
                                commands.Add(iCommandID, oCommandHelpSB.ToString());
                            }
                        }
                        catch
                        {
                            //Does not support command name retreival, whatever
                        }
                    }
                }

                // Verbs are matched case-insensitively. With no match, FirstOrDefault yields a
                // default pair whose Key is 0, so the test below skips invocation.
                int idx = commands.FirstOrDefault(item => item.Value.ToLower() == command.ToLower()).Key;

                if (idx > 0)
                {
                    var info = new CMINVOKECOMMANDINFO();
                    info.cbSize = Marshal.SizeOf(typeof(CMINVOKECOMMANDINFO));
                    info.hwnd = handle;
                    // The verb is passed as an integer offset in the low 16 bits, not as a string.
                    // A match on ID 5 invokes offset 4.
                    info.lpVerb = (IntPtr)(0xffff & (idx - 1)); // IDM_FIRST = 1
                    info.nShow = 1;
                    hr = oContextMenu.InvokeCommand(ref info);
                    // A failing InvokeCommand is turned into an exception, and the finally block
                    // still releases the menu resources.
                    if (hr != (int)NM.HRESULT.S_OK)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                }
        
            }
            finally
            {
                if (oContextMenu != null) Marshal.ReleaseComObject(oContextMenu);
                if (iMenuHandle != IntPtr.Zero)
                    NM.DestroyMenu(new HandleRef(null, iMenuHandle));
            }
        }


        /// <summary>
        /// Shows the Shell context menu for the given items at the given point, owned by the given
        /// window, and runs the command the user picks.
        /// </summary>
        internal static void Show(Point point, IShellFolder parentFolder, IntPtr[] pidlChilds, IntPtr handle)
        {
            object oMenu;

            IContextMenu oContextMenu = null;
            IntPtr iMenuHandle = IntPtr.Zero;

            var hr = parentFolder.GetUIObjectOf(IntPtr.Zero,
                                               pidlChilds.Length,
                                               ref pidlChilds[0],
                                               ref IdGuid.IID_IContextMenu,
                                               IntPtr.Zero,
                                               out oMenu);
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
                return;
            }

            try
            {
                oContextMenu = (IContextMenu)oMenu;


                iMenuHandle = NM.CreatePopupMenu();

                oContextMenu.QueryContextMenu(iMenuHandle, 0, 1, 32767, 0x00000014);


                // With TPM_RETURNCMD, the chosen command ID is returned instead of being posted to
                // the window. The result is 0 when the menu is dismissed without a choice.
                int iCommandID = NM.TrackPopupMenuEx(new HandleRef(null, iMenuHandle),
                                                     0x0100, //TPM_RETURNCMD,
                                                     point.X, point.Y,
                                                     new HandleRef(null, handle),
                                                     null);

                if (iCommandID > 0)
                {
                    var info = new CMINVOKECOMMANDINFO();
                    info.cbSize = Marshal.SizeOf(typeof(CMINVOKECOMMANDINFO));
                    info.hwnd = handle;
                    // The same ID-to-offset conversion as in ExecuteCommand: picking ID 3 invokes
                    // offset 2.
                    info.lpVerb = (IntPtr)(0xffff & (iCommandID - 1)); // IDM_FIRST = 1
                    info.nShow = 1;
                    hr = oContextMenu.InvokeCommand(ref info);
                    if (hr != (int)NM.HRESULT.S_OK)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                }
            }
            finally
            {
                // The cleanup matches the other methods: release the COM menu first, then destroy
                // the popup if one was created.
                if (oContextMenu != null) Marshal.ReleaseComObject(oContextMenu);
                if (iMenuHandle != IntPtr.Zero) NM.DestroyMenu(new HandleRef(null, iMenuHandle));
            }
        }

        #endregion Windows Explorer Context Menu
    }
}
