/*
 * Tests ListViewFreshItemSorter, which orders ListView items by the text of one sub-item, read as
 * that column's data type. It also covers two parts of a virtual ListViewFresh, reached by
 * reflection: the group map of OwnerDataCallback and the flags of
 * ListViewFreshGroupStateChangedEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarteRen.WF.Controls;
using Xunit;

namespace GarteRen.Tests.Explorer
{
    public class ListViewFreshItemSorterTests
    {
        private static string[] Sort(ColumnDataTypes type, SortOrder order, params string[] texts)
        {
            // Sub-item 1 holds each value, and column 0 is the same for every item, so only column
            // 1 decides the order.
            var items = texts.Select(t => new ListViewItem(new[] { "name", t })).ToList();
            // Date texts are parsed with DateTimeFormat.
            var sorter = new ListViewFreshItemSorter(order) { ColumnIndex = 1, ColumnDataType = type, DateTimeFormat = "dd.MM.yyyy" };
            items.Sort(sorter);
            return items.Select(i => i.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void Orders_Numbers_By_Value_And_Text_By_Characters_In_Both_Directions()
        {
            Assert.Equal(new[] { "9", "10", "100" }, Sort(ColumnDataTypes.Int32, SortOrder.Ascending, "10", "9", "100"));
            Assert.Equal(new[] { "100", "10", "9" }, Sort(ColumnDataTypes.Int32, SortOrder.Descending, "10", "9", "100"));
            // As strings, characters compare one by one, so "10" < "100" < "9".
            Assert.Equal(new[] { "10", "100", "9" }, Sort(ColumnDataTypes.String, SortOrder.Ascending, "10", "9", "100"));
            Assert.Equal(new[] { "9", "100", "10" }, Sort(ColumnDataTypes.String, SortOrder.Descending, "10", "9", "100"));
        }

        [Fact]
        public void Orders_Dates_In_Their_Format_And_Keeps_Order_With_None()
        {
            // Parsed with the format, the 2023 date comes first, although as text "02…" would sort
            // first.
            Assert.Equal(new[] { "31.12.2023", "02.01.2024" },
                Sort(ColumnDataTypes.DateTime, SortOrder.Ascending, "02.01.2024", "31.12.2023"));
            var sorter = new ListViewFreshItemSorter();
            // A sorter made with no arguments reports b and a as equal.
            Assert.Equal(0, sorter.Compare(new ListViewItem("b"), new ListViewItem("a")));
        }
    
        // The groups of a virtual ListViewFresh as far as they run without comctl32: the map that
        // the owner-data callback answers the list with, and what a state change reports.
        [Fact]
        public void Virtual_Group_Map_And_Group_State_Changes()
        {
            Assembly library = typeof(ListViewFresh).Assembly;
            Type callbackType = library.GetType("GarteRen.WF.Controls.OwnerDataCallback", true);
            object callback = callbackType.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0].Invoke(new object[] { null });
            // Group 0 holds items 2 and 0, and group 1 holds item 1.
            callbackType.GetMethod("SetIndexesMapGroupsMembers", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(callback, new object[] { new[] { new[] { 2, 0 }, new[] { 1 } } });
            var args = new object[] { 0, 1, 0 };
            // The arguments are the group, the position in the group and an out item, so map[0][1]
            // = 0 here and map[1][0] = 1 below.
            callbackType.GetMethod("GetItemInGroup").Invoke(callback, args);
            Assert.Equal(0, args[2]);
            args = new object[] { 1, 0, 0 };
            callbackType.GetMethod("GetItemInGroup").Invoke(callback, args);
            Assert.Equal(1, args[2]);

            ConstructorInfo ctor = typeof(ListViewFreshGroupStateChangedEventArgs).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0];
            // The constructor takes the id, the old state and the new state. Collapse is added
            // while focus stays, so only Collapsed is true.
            var collapsed = (ListViewFreshGroupStateChangedEventArgs)ctor.Invoke(new object[] { 7, GroupState.LVGS_FOCUSED, GroupState.LVGS_COLLAPSED | GroupState.LVGS_FOCUSED });
            Assert.True(collapsed.Collapsed);
            Assert.False(collapsed.Uncollapsed || collapsed.Focused || collapsed.Unfocused);
            // Collapse is dropped and selection added, so Uncollapsed and Selected are both true.
            var expanded = (ListViewFreshGroupStateChangedEventArgs)ctor.Invoke(new object[] { 7, GroupState.LVGS_COLLAPSED, GroupState.LVGS_SELECTED });
            Assert.True(expanded.Uncollapsed && expanded.Selected);
            Assert.Equal(7, expanded.Id);
        }
    }
}
