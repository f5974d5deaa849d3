/*
 * Adds group display to a ListViewFresh in virtual mode, where the list view asks an
 * OwnerDataCallback COM object which items belong to which group instead of keeping them itself.
 * EnableVirtualGroups attaches the callback, turns group view on and inserts one native group per
 * ListViewGroup, each sized from the index map that the control returns through
 * InternalRetrieveVirtualMap. SetGroupsItemsCount refreshes that map and the group counts later,
 * and DisableVirtualGroups, also run by Clean, takes it all down again. _nativeGroups mirrors, by
 * group id, what the list view last accepted, so unchanged counts and states are not sent again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;

using GarteRen.WF.Controls.Data;
using GarteRen.WF.Controls.Properties;
using GarteRen.WF.Controls.Win32;
using GarteRen.WF.Controls.Windows.Forms;

namespace GarteRen.WF.Controls
{
    internal class VirtualGroupManager : CleanerBase
    {
        private ListViewFresh _lvf;
        /// <summary>
        /// Null until EnableVirtualGroups runs and again after DisableVirtualGroups; its null state
        /// is what the enable and disable guards test.
        /// </summary>
        private OwnerDataCallback _ownerDataCallback;

        /// <summary>
        /// The group-view flag last accepted by the control; it starts false and changes only when
        /// LVM_ENABLEGROUPVIEW does not return -1.
        /// </summary>
        private bool _showGroups;

        #region << Groups >>

        /// <summary>
        /// Keyed by group id, so it is walked in ascending id order. An entry is added only after a
        /// successful LVM_INSERTGROUP. Values are struct copies, so any change must be stored back
        /// into the dictionary.
        /// </summary>
        private SortedDictionary<int, NativeMethods.LVGROUP_V6> _nativeGroups = new SortedDictionary<int, NativeMethods.LVGROUP_V6>();

        #endregion

        internal VirtualGroupManager(ListViewFresh lvf)
        {
            _lvf = lvf;
        }

        /// <summary>
        /// DisableVirtualGroups has to run before the fields are nulled, because it still sends
        /// messages through _lvf's handle and clears _nativeGroups.
        /// </summary>
        protected override void Clean()
        {
            DisableVirtualGroups();
            _nativeGroups = null;
            _lvf = null;
        }

        #region << Indexes >>

        /// <summary>
        /// Row i of the map holds the item indexes of _lvf.Groups[i], so the row count must equal
        /// the group count; with 3 groups and a 2-row map it throws. The callback is used without a
        /// null check, so EnableVirtualGroups must already have created it.
        /// </summary>
        private void RefreshIndexesMapGroupsMembers()
        {
            if (_lvf.Groups.Count > 0)
            {
                var args = new ListViewFreshVirtualMapEventsArgs();
                _lvf.InternalRetrieveVirtualMap(args);
                if (_lvf.Groups.Count != args.IndexesMapGroupsMembers.Length)
                {
                    throw new IndexOutOfRangeException(Resources.Msg_Error_ListViewFresh_MapIndexOutOfRange);
                }

                _ownerDataCallback.SetIndexesMapGroupsMembers(args.IndexesMapGroupsMembers);
            }
            else
            {
                _nativeGroups.Clear();
                _ownerDataCallback.SetIndexesMapGroupsMembers(new int[0][]);
            }
        }

        #endregion

        #region << NativeGroups >>

        private void CreateNativeGroups()
        {
            if (_lvf.Groups.Count > 0)
            {
                // Groups the ListViewGroups by Name and keeps each name that occurs more than
                // once.
                var duplicateNames = _lvf.Groups.Cast<ListViewGroup>().GroupBy(item => item.Name)
                                                                      .Where(item => item.Count() > 1);
                if (duplicateNames.Count() > 0)
                {
                    var gName = duplicateNames.First().Key;
                    // Only the first duplicate name is reported, and group creation still goes on
                    // after the message box closes.
                    MessageBox.Show(string.Format("{0}\r\n{1}", Res.GetString($"DataSet_DefaultDuplicateNameException"), string.Format(ResourcesLang.ListViewFresh_Msg_GroupName, gName)), "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                // The map is refreshed first because each group's item count is read from it in
                // the loop below.
                RefreshIndexesMapGroupsMembers();

                var indexesMapGroupsMembers = _ownerDataCallback.GetIndexesMapGroupsMembers();
                for (var i = 0; i < _lvf.Groups.Count; i++)
                {
                    // The length of the row is the item count; for example, a row {4, 9, 12} gives
                    // the group 3 items.
                    CreateNativeGroup(_lvf.Groups[i], indexesMapGroupsMembers[i].Length);
                }
            }
            else
            {
                _nativeGroups.Clear();

                // Unlike RefreshIndexesMapGroupsMembers, this branch allows the callback to be
                // missing.
                if (_ownerDataCallback != null)
                {
                    _ownerDataCallback.SetIndexesMapGroupsMembers(new int[0][]);
                }
            }
        }

        /// <summary>
        /// Inserts the group into the control, or, if its id is already cached, only brings its
        /// item count up to date.
        /// </summary>
        private void CreateNativeGroup(ListViewGroup lvGroup, int itemsCount)
        {
            int gId = ListViewGroupEx.GetId(lvGroup);

            if (_nativeGroups.ContainsKey(gId))
            {
                SetGroupItemsCount(ListViewGroupEx.GetId(lvGroup), itemsCount);
                return;
            }

            var nativeGroup = new NativeMethods.LVGROUP_V6();
            nativeGroup.cbSize = (uint)Marshal.SizeOf(typeof(NativeMethods.LVGROUP_V6));
            // The mask tells the control which fields of the structure to read; all other fields
            // are ignored.
            nativeGroup.mask = (uint)(NativeMethods.LVGroupMask.LVGF_HEADER | // The process sets or retrieves pszHeader.
                               NativeMethods.LVGroupMask.LVGF_STATE | // The process sets or retrieves state.
                               NativeMethods.LVGroupMask.LVGF_ALIGN |
                               NativeMethods.LVGroupMask.LVGF_GROUPID);
            nativeGroup.iGroupId = gId;
            // COLLAPSED and COLLAPSIBLE are both in the mask, but only COLLAPSIBLE is set, so the
            // group is inserted expanded and can be collapsed.
            nativeGroup.stateMask = (uint)(NativeMethods.LVGroupState.COLLAPSED |
                                    NativeMethods.LVGroupState.COLLAPSIBLE);
            nativeGroup.state = (uint)NativeMethods.LVGroupState.COLLAPSIBLE;
            nativeGroup.pszHeader = lvGroup.Header;

            // With a count of zero, LVGF_ITEMS stays out of the mask and cItems is not sent.
            if (itemsCount > 0)
            {
                nativeGroup.cItems = itemsCount;
                nativeGroup.mask |= (uint)NativeMethods.LVGroupMask.LVGF_ITEMS;
            }
            // Maps HorizontalAlignment (Left 0, Right 1, Center 2) to header alignment flags 1, 2
            // and 4. Center's own value, 2, already equals its flag. Any other value leaves uAlign
            // at 0.
            switch (lvGroup.HeaderAlignment)
            {
                case HorizontalAlignment.Left:
                    {
                        nativeGroup.uAlign = 1;
                        break;
                    }
                case HorizontalAlignment.Center:
                    {
                        nativeGroup.uAlign = (uint)lvGroup.HeaderAlignment;
                        break;
                    }
                case HorizontalAlignment.Right:
                    {
                        nativeGroup.uAlign = 4;
                        break;
                    }
                default:
                    break;
            }

            int retval = (int)NativeMethods.SendMessage(new HandleRef(_lvf, _lvf.Handle), NativeMethods.LVM_INSERTGROUP, nativeGroup.iGroupId, ref nativeGroup);
            // On -1 the group is not cached, so a later call tries to insert it again.
            if (retval != -1)
            {
                _nativeGroups.Add(nativeGroup.iGroupId, nativeGroup);
            }
        }

        /// <summary>
        /// Sends nothing for ids that are not cached, or when the cached count already equals
        /// itemsCount.
        /// </summary>
        private void SetGroupItemsCount(int groupId, int itemsCount)
        {
            if (_nativeGroups.ContainsKey(groupId))
            {
                if (_nativeGroups[groupId].cItems != itemsCount)
                {
                    var nativeGroupNew = new NativeMethods.LVGROUP_V6();
                    nativeGroupNew.cbSize = (uint)Marshal.SizeOf(typeof(NativeMethods.LVGROUP_V6));
                    // Only LVGF_ITEMS is set, so the control reads cItems alone and leaves the
                    // group's header, state and alignment as they are.
                    nativeGroupNew.mask = (uint)NativeMethods.LVGroupMask.LVGF_ITEMS;


                    nativeGroupNew.iGroupId = groupId;
                    nativeGroupNew.cItems = itemsCount;

                    int retval = (int)NativeMethods.SendMessage(new HandleRef(_lvf, _lvf.Handle), NativeMethods.LVM_SETGROUPINFO, nativeGroupNew.iGroupId, ref nativeGroupNew);
                    if (retval != -1)
                    {
                        // The indexer returns a copy of the struct, so the changed copy is removed
                        // and added back to update the cache.
                        var nativeGroupCur = _nativeGroups[groupId];
                        nativeGroupCur.cItems = itemsCount;

                        _nativeGroups.Remove(groupId);
                        _nativeGroups.Add(nativeGroupCur.iGroupId, nativeGroupCur);
                    }
                }
            }
        }

        #endregion

        #region << Info >>

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are dropped from builds that
        /// do not define DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        internal void PrintValues()
        {
            if (_lvf.VirtualMode)
            {
                var sb = new StringBuilder();
                sb.AppendFormat(@"ShowGroups  = {0}", _showGroups);
                sb.AppendLine().AppendFormat(@"GroupsCount = {0}", _nativeGroups.Count);

                foreach (var item in _nativeGroups.Values)
                {
                    sb.AppendLine().AppendFormat(@"iGroupId = {0}; pszHeader = {1}; cItems = {2}; state = {3}", item.iGroupId, item.pszHeader, item.cItems, item.state);
                }

                sb.AppendLine().Append(@"===================================================================");
            }
        }

        #endregion

        #region << (Un)SetBeginEnd >>

        internal void EnableVirtualGroups()
        {
            // Acts only in virtual mode, and the null check makes repeated calls do nothing.
            if (_lvf.VirtualMode && _ownerDataCallback == null)
            {
                _ownerDataCallback = new OwnerDataCallback(_lvf);
                // GetComInterfaceForObject returns an IOwnerDataCallback pointer and adds a
                // reference to it. The Release below drops that reference once the pointer has
                // been handed to the control.
                IntPtr unknownPtr = Marshal.GetComInterfaceForObject(_ownerDataCallback, typeof(NativeMethods.IOwnerDataCallback));
                NativeMethods.SendMessage(new HandleRef(_lvf, _lvf.Handle), NativeMethods.LVM_SETOWNERDATACALLBACK, unknownPtr, 0);
                Marshal.Release(unknownPtr);

                // Group view is switched on before the groups are inserted.
                ShowGroups(_lvf.ShowGroups);
                CreateNativeGroups();
            }
        }

        internal void DisableVirtualGroups()
        {
            // Groups and group view are removed while the callback is still attached. The
            // control's callback pointer is then cleared before the managed object is disposed.
            if (_ownerDataCallback != null)
            {
                RemoveGroups();
                ShowGroups(false);

                NativeMethods.SendMessage(new HandleRef(_lvf, _lvf.Handle), NativeMethods.LVM_SETOWNERDATACALLBACK, 0, 0);
                _ownerDataCallback.Dispose();
                _ownerDataCallback = null;
            }
        }

        #endregion

        internal void RemoveGroups()
        {
            // Sends nothing when no native group is cached.
            if (_lvf.VirtualMode && _nativeGroups.Count > 0)
            {
                NativeMethods.SendMessage(new HandleRef(_lvf, _lvf.Handle), NativeMethods.LVM_REMOVEALLGROUPS, 0, 0);
                _nativeGroups.Clear();
            }
        }

        internal void ShowGroups(bool value)
        {
            // Skips the message when the requested state is the one already in effect.
            if (_lvf.VirtualMode && _showGroups != value)
            {
                int retval = (int)NativeMethods.SendMessage(new HandleRef(_lvf, _lvf.Handle), NativeMethods.LVM_ENABLEGROUPVIEW, value ? 1 : 0, 0);
                if (retval != -1)
                {
                    _showGroups = value;
                }
            }
        }

        internal void SetGroupsItemsCount()
        {
            if (_lvf.VirtualMode && _lvf.ShowGroups)
            {
                CreateNativeGroups();

                // Second pass: because CreateNativeGroups already updated the cached groups, this
                // loop sends only where a cached count still differs, for example after an earlier
                // LVM_SETGROUPINFO returned -1.
                var indexesMapGroupsMembers = _ownerDataCallback.GetIndexesMapGroupsMembers();
                for (var i = 0; i < _lvf.Groups.Count; i++)
                {
                    SetGroupItemsCount(ListViewGroupEx.GetId(_lvf.Groups[i]), indexesMapGroupsMembers[i].Length);
                }
            }
        }

        internal void SetGroupState(int groupId, GroupState state)
        {
            if (_lvf.Groups.Count > 0)
            {
                if (_lvf.VirtualMode)
                {
                    // In virtual mode, unknown ids are skipped, and so is a state equal to the
                    // whole cached state, which starts as COLLAPSIBLE (8).
                    if (!_nativeGroups.ContainsKey(groupId) || _nativeGroups[groupId].state == (uint)state)
                    {
                        return;
                    }
                }

                var lvGroup = new NativeMethods.LVGROUP_V6();
                lvGroup.cbSize = (uint)Marshal.SizeOf(typeof(NativeMethods.LVGROUP_V6));
                lvGroup.iGroupId = groupId;
                lvGroup.mask = (int)NativeMethods.LVGroupMask.LVGF_STATE;
                // Each bit in the mask is set from state or cleared if it is missing there; for
                // example, passing only LVGS_COLLAPSED collapses the group and clears its focus
                // and selection.
                lvGroup.stateMask = (uint)(GroupState.LVGS_COLLAPSED | GroupState.LVGS_FOCUSED |
                                    GroupState.LVGS_SELECTED);
                lvGroup.state = (uint)state;

                int retval = (int)NativeMethods.SendMessage(new HandleRef(_lvf, _lvf.Handle), NativeMethods.LVM_SETGROUPINFO, lvGroup.iGroupId, ref lvGroup);
                // The cache is updated only in virtual mode and only on success; outside virtual
                // mode the message is sent without any cache.
                if (_lvf.VirtualMode && retval != -1)
                {
                    var nativeGroup = _nativeGroups[groupId];
                    nativeGroup.state = (uint)state;

                    _nativeGroups.Remove(groupId);
                    _nativeGroups.Add(nativeGroup.iGroupId, nativeGroup);
                }
            }
        }

        internal GroupState GetGroupState(int groupId)
        {
            // The last argument is the mask of state bits the control is asked to report.
            return (GroupState)NativeMethods.SendMessage(new HandleRef(_lvf, _lvf.Handle), NativeMethods.LVM_GETGROUPSTATE, groupId, 0x1FF1F);
        }
    }
}
