/*
 * Tests WinForms extension helpers on real forms. They place a form against its owner and the
 * working area, run work on the form's thread, and disable and restore a control tree. They also
 * cover DataGridView row numbering and column mapping, and the progress-bar column's range. Grid
 * builds a shown grid bound to a twelve-row table with a renamed header and a hidden column, which
 * the mapping test reads back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using GarteRen.WF.Windows.Forms;
using Xunit;

namespace GarteRen.Tests.WF
{
    // The form placement and control-tree helpers, DataGridView row numbering and helpers, and the
    // DataGridView progress-bar column, under Xvfb. DataGridViewEx.GetEvent, IsDeclaredEvent and
    // RemoveHandler read the .NET Framework DataGridView's private EVENT_* keys; elsewhere they
    // report the error through MessageService, which needs user32. FormEx.GetOwner's last resort
    // (no form open) needs user32 too.
    public class FormsTests
    {
        [Fact]
        public void FormEx_PlacesFormsAndRunsWork()
        {
            // Owner at 100,100 sized 400 by 300 and form sized 200 by 100, so centring gives 100 +
            // (400 - 200) / 2 = 200 and 100 + (300 - 100) / 2 = 200.
            using (var owner = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(400, 300) })
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Size = new Size(200, 100), Owner = owner })
            {
                owner.Show();
                form.CenterToOwner();
                Assert.Equal(new Point(200, 200), form.Location);

                Rectangle area = Screen.FromHandle(form.Handle).WorkingArea;
                // The form is placed 150 pixels past the right edge and 40 above the top of the
                // working area.
                form.Location = new Point(area.Right - 50, area.Y - 40);
                form.CorectWindowPosition();
                // The correction pulls it fully inside: x becomes Right - 200, its width, and y
                // becomes the area's top.
                Assert.Equal(new Point(area.Right - 200, area.Y), form.Location);
                // The width of 300 is kept and the height of 10000 is cut to the working area's
                // height.
                form.ToWorkingArea(new Size(300, 10000));
                Assert.Equal(new Size(300, area.Height), form.Size);

                // The test expects GetOwner on this form to return the form itself, and with null
                // to still find a form.
                Assert.Same(form, form.GetOwner());
                Assert.NotNull(FormEx.GetOwner(null));

                // The worker reports its end through this thread's message loop (Mono may have
                // bound the context to the thread that made the first control).
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                bool ran = false;
                // The action runs on the form's thread, where it may use the form's controls.
                var work = FormEx.BeginInvoke(form, () => ran = !form.InvokeRequired);
                // Polls up to 500 times at 10 ms, about five seconds, before the check.
                for (int i = 0; i < 500 && !work.IsCompleted; i++)
                    GarteRen.WF.Threading.ThreadEx.Wait(10);
                Assert.True(work.IsCompleted && ran);
            }
        }

        [Fact]
        public void ControlsSaver_DisablesTheTreeAndRestoresEachFlag()
        {
            var panel = new Panel();
            var button = new Button();
            var off = new TextBox { Enabled = false };
            var kept = new CheckBox();
            panel.Controls.Add(button);
            panel.Controls.Add(off);
            var form = new Form();
            form.Controls.AddRange(new Control[] { panel, kept });

            var saver = new ControlsSaver();
            // kept is excluded by instance, so it stays enabled while the panel and its children
            // are disabled.
            saver.Disabled(form.Controls, new[] { kept });
            Assert.False(button.Enabled || panel.Enabled);
            Assert.True(kept.Enabled);
            Assert.False(saver.IsRestored);
            // A second Disabled before the restore keeps the first snapshot.
            saver.Disabled(form.Controls);
            saver.RestoreEnabled();
            Assert.True(saver.IsRestored);
            Assert.True(button.Enabled && panel.Enabled && kept.Enabled);
            // off was disabled before the snapshot, so restoring leaves it disabled.
            Assert.False(off.Enabled);

            // Exceptions can also be given by type; every CheckBox stays enabled.
            saver.Disabled(form.Controls, new[] { typeof(CheckBox) });
            Assert.True(kept.Enabled);
            Assert.False(panel.Enabled);
            saver.RestoreEnabled();
            saver.Dispose();
            // After Dispose the saver refuses further use.
            Assert.Throws<ObjectDisposedException>(() => saver.RestoreEnabled());
            form.Dispose();
        }

        /// <summary>
        /// Twelve rows with Id 0; the form is shown before the columns are looked up so the bound
        /// columns exist by then.
        /// </summary>
        private static DataGridView Grid(Form form)
        {
            var table = new DataTable();
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Secret", typeof(string));
            for (int i = 0; i < 12; i++)
                table.Rows.Add(0, "n" + i, "s");
            var grid = new DataGridView { Dock = DockStyle.Fill, DataSource = new BindingSource { DataSource = table } };
            form.Controls.Add(grid);
            form.Show();
            grid.Columns["Name"].HeaderText = "Full name";
            grid.Columns["Secret"].Visible = false;
            return grid;
        }

        [Fact]
        public void DataGridViewEx_NumbersRowsAndMapsColumnsToTheTable()
        {
            using (var form = new Form { Size = new Size(400, 400) })
            {
                DataGridView grid = Grid(form);
                grid.RenumberLines();
                // Numbers are 1-based strings, so the row at index 11 shows "12".
                Assert.Equal("12", grid.Rows[11].HeaderCell.Value);

                Assert.Equal("Name", grid.MappingColumnName("Name"));
                // An unknown grid column maps to an empty string, not null.
                Assert.Equal("", grid.MappingColumnName("None"));
                // Only visible columns without Id: Secret is hidden, so Name alone remains,
                // carrying the grid's header text as its Caption.
                DataColumn[] visible = grid.DataColumn(true, new[] { "Id" });
                Assert.Equal("Name", Assert.Single(visible).ColumnName);
                Assert.Equal("Full name", visible[0].Caption);
                // Lookup by name returns the table columns found, hidden or not, and skips "None".
                Assert.Equal(new[] { "Secret" }, Array.ConvertAll(grid.DataColumn(new[] { "Secret", "None" }), c => c.ColumnName));

                // The row-number painter (what NumberingLinesActivate subscribes) widens the row
                // headers to fit the largest number.
                var painter = (DataGridViewRowPostPaintEventHandler)typeof(DataGridViewEx)
                    .GetField("_rowPostPaint", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                grid.RowPostPaint += painter;
                grid.RowHeadersWidth = 4;
                using (var bitmap = new Bitmap(400, 400))
                    grid.DrawToBitmap(bitmap, new Rectangle(0, 0, 400, 400));
                // Drawing raises RowPostPaint, and the headers grow from 4 to more than 12 pixels
                // to fit "12".
                Assert.True(grid.RowHeadersWidth > 12);

                // ReLpColumns numbers an integer column from 1.
                var lp = new DataGridView { AllowUserToAddRows = false };
                lp.Columns.Add(new DataGridViewTextBoxColumn { Name = "Lp", CellTemplate = new DataGridViewTextBoxCell { ValueType = typeof(long) } });
                lp.Rows.Add((object)0L);
                lp.Rows.Add((object)0L);
                lp.ReLpColumns("Lp");
                // Zeros are replaced by the row position from 1, as long values matching the cell
                // type.
                Assert.Equal(new object[] { 1L, 2L }, new[] { lp.Rows[0].Cells[0].Value, lp.Rows[1].Cells[0].Value });
            }
        }

        [Fact]
        public void ProgressBarColumn_RangeReachesEveryCell()
        {
            using (var form = new Form())
            {
                var column = new DataGridViewProgressBarColumn { Name = "P" };
                var grid = new DataGridView { AllowUserToAddRows = false };
                grid.Columns.Add(column);
                grid.Rows.Add(2);
                grid.Rows[0].Cells[0].Value = 50;
                grid.Rows[1].Cells[0].Value = 150;
                form.Controls.Add(grid);
                form.Show();

                Assert.True(column.ReadOnly);
                // The formatted value is a percentage, here "50%".
                Assert.Equal("50%", grid.Rows[0].Cells[0].FormattedValue);
                // Raising the maximum to 120 lowers the 150 to 120 and copies the new maximum into
                // every cell.
                column.Maximum = 120;
                // Values beyond the new range are clamped.
                Assert.Equal(120, grid.Rows[1].Cells[0].Value);
                Assert.Equal(120, ((DataGridViewProgressBarCell)grid.Rows[0].Cells[0]).Maximum);
                column.Minimum = 60;
                // A minimum of 60 raises the 50 to 60.
                Assert.Equal(60, grid.Rows[0].Cells[0].Value);
                Assert.Throws<ArgumentOutOfRangeException>(() => column.Minimum = -1);
                // The template must be a progress-bar cell; a text box cell fails the cast.
                Assert.Throws<InvalidCastException>(() => column.CellTemplate = new DataGridViewTextBoxCell());
                // New rows copy the template's range.
                grid.Rows.Add(1);
                Assert.Equal(60, ((DataGridViewProgressBarCell)grid.Rows[2].Cells[0]).Minimum);
            }
        }

        [Fact]
        public void ProgressBarColumn_RangePassesByAnEmptyValue()
        {
            using (var form = new Form())
            {
                var table = new DataTable();
                table.Columns.Add("P", typeof(int));
                // The first row is DBNull and the second 50, both bound through DataPropertyName.
                table.Rows.Add(DBNull.Value);
                table.Rows.Add(50);
                var grid = new DataGridView { AllowUserToAddRows = false, AutoGenerateColumns = false, DataSource = table };
                var column = new DataGridViewProgressBarColumn { Name = "P", DataPropertyName = "P" };
                grid.Columns.Add(column);
                form.Controls.Add(grid);
                form.Show();

                // A new range passes by a row of the table without a value and clamps the others.
                column.Maximum = 40;
                Assert.Equal(DBNull.Value, grid.Rows[0].Cells[0].Value);
                // The bound 50 is clamped to 40 while the DBNull row keeps no value.
                Assert.Equal(40, grid.Rows[1].Cells[0].Value);
            }
        }
    }
}
