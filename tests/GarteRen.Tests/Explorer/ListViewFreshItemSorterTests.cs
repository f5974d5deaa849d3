using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarteRen.WF.Controls;
using Xunit;

namespace GarteRen.Tests.Explorer
{
    public class ListViewFreshItemSorterTests
    {
        private static string[] Sort(ColumnDataTypes type, SortOrder order, params string[] texts)
        {
            var items = texts.Select(t => new ListViewItem(new[] { "name", t })).ToList();
            var sorter = new ListViewFreshItemSorter(order) { ColumnIndex = 1, ColumnDataType = type, DateTimeFormat = "dd.MM.yyyy" };
            items.Sort(sorter);
            return items.Select(i => i.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void Orders_Numbers_By_Value_And_Text_By_Characters_In_Both_Directions()
        {
            Assert.Equal(new[] { "9", "10", "100" }, Sort(ColumnDataTypes.Int32, SortOrder.Ascending, "10", "9", "100"));
            Assert.Equal(new[] { "100", "10", "9" }, Sort(ColumnDataTypes.Int32, SortOrder.Descending, "10", "9", "100"));
            Assert.Equal(new[] { "10", "100", "9" }, Sort(ColumnDataTypes.String, SortOrder.Ascending, "10", "9", "100"));
            Assert.Equal(new[] { "9", "100", "10" }, Sort(ColumnDataTypes.String, SortOrder.Descending, "10", "9", "100"));
        }

        [Fact]
        public void Orders_Dates_In_Their_Format_And_Keeps_Order_With_None()
        {
            Assert.Equal(new[] { "31.12.2023", "02.01.2024" },
                Sort(ColumnDataTypes.DateTime, SortOrder.Ascending, "02.01.2024", "31.12.2023"));
            var sorter = new ListViewFreshItemSorter();
            Assert.Equal(0, sorter.Compare(new ListViewItem("b"), new ListViewItem("a")));
        }
    }
}
