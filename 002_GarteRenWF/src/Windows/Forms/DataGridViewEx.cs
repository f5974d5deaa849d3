/*
 * Extension methods for WinForms DataGridView that map grid columns to the DataTable behind the
 * DataSource, number rows, copy a cell to the clipboard, and read or remove event handlers through
 * reflection. Column lookups walk dgv.Columns in collection order and resolve the table through
 * BindingSourceEx.GetTable. Row numbering comes in two forms. NumberingLinesActivate hooks one
 * shared static RowPostPaint handler that draws the numbers at paint time, while RenumberLines
 * writes fixed text into each row header cell. GetEvent and RemoveHandler key the grid's Events
 * list by the field whose name equals an Events enum member, and IsDeclaredEvent builds on
 * GetEvent. The event helpers, the numbering switches and the row painter catch exceptions and
 * report them through MessageService.ShowError instead of throwing.
 */
using GarteRen.WF.Data;
using GarteRen.WF.Drawing;
using GarteRen.WF.Reflection;
using GarteRen.WF.Controls.Reflection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarteRen.WF.Windows.Forms
{
    public static class DataGridViewEx
    {
        /// <summary>Recherche un colonne de DataGridView en fonction du DataPropertyName (nom du champ ADO) passé en paramètre.</summary>
        /// <param name="dataPropertyName">Nom ADO.NET permettant le mapping de la colonne dans le DataGridView.</param>
        /// <returns>Le nom de la colonne si elle est trouvée dans le DataGridView, sinon une chaîne vide.</returns>
        public static string MappingColumnName(this DataGridView dgv, string dataPropertyName)
        {
            // Scans in collection order and returns the first column whose DataPropertyName
            // matches with case-sensitive ordinal equality; unbound columns have an empty
            // DataPropertyName, so passing "" can match them.
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                if (column.DataPropertyName == dataPropertyName)
                {
                    return column.Name;
                }
            }
            // No match gives an empty string, not null, so callers must test against "".
            return "";
        }
        /// <summary>Retourne le tableau des colonnes du DataGridView, dans le bon ordre (index/ordre dans la collection des colonnes de DataGridView).</summary>
        /// <param name="onlyVisibleColumns">Indique si l'on veut uniquement les colonnes visibles</param>
        /// <param name="ignoreColumnsNames">Tableau des noms de propriétés ADO des colonnes à ignorer</param>
        public static DataColumn[] DataColumn(this DataGridView dgv, bool onlyVisibleColumns, string[] ignoreColumnsNames)
        {
            bool takeIt = false;
            // Starts empty and grows by one slot per accepted column, so the result length equals
            // the number of matches and an empty array, never null, comes back when nothing
            // matches.
            DataColumn[] retour = new DataColumn[] { };
            // Columns are looked up in the DataTable that BindingSourceEx.GetTable resolves from
            // the grid's DataSource.
            DataTable dtb = BindingSourceEx.GetTable(dgv.DataSource);
            List<string> ignoreList = null;
            // A null ignore list is treated as an empty one, so no column is excluded by name.
            if (ignoreColumnsNames == null)
            {
                ignoreList = new List<string>();
            }
            else
            {
                ignoreList = new List<string>(ignoreColumnsNames);
            }
            // takeIt is recomputed for every column, so its value never carries over from the
            // previous one.
            foreach (DataGridViewColumn dgvColumn in dgv.Columns)
            {
                // With onlyVisibleColumns false, hidden columns are kept too; the ignore filter
                // applies in both cases.
                if (onlyVisibleColumns)
                {
                    takeIt = dgvColumn.Visible;
                }
                else
                {
                    takeIt = true;
                }
                if (takeIt && !ignoreList.Contains(dgvColumn.DataPropertyName))
                {
                    // Grid columns that have no same-named column in the table, such as unbound
                    // ones, are skipped silently.
                    if (dtb.Columns.Contains(dgvColumn.DataPropertyName))
                    {
                        // Side effect: the table column's Caption is overwritten with the grid
                        // header text, so each returned DataColumn carries the title shown in the
                        // grid.
                        dtb.Columns[dgvColumn.DataPropertyName].Caption = dgvColumn.HeaderText;
                        // The order follows dgv.Columns (Index), not the on-screen DisplayIndex,
                        // so columns the user drags to new positions keep their original place in
                        // the result.
                        Array.Resize(ref retour, retour.Length + 1);
                        retour.SetValue(dtb.Columns[dgvColumn.DataPropertyName], retour.Length - 1);
                    }
                }
            }
            return retour;
        }
        /// <summary>Retourne le tableau des colonnes du DataGridView, dans le bon ordre (index/ordre dans la collection des colonnes de DataGridView).</summary>
        /// <param name="onlyColumns">Tableau des noms de propriétés ADO des colonnes à conserver</param>
        public static DataColumn[] DataColumn(this DataGridView dgv, string[] onlyColumns)
        {
            DataColumn[] retour = new DataColumn[] { };
            DataTable dtb = BindingSourceEx.GetTable(dgv.DataSource);
            // Unlike the other overload, a null onlyColumns is not replaced: the List constructor
            // throws ArgumentNullException. An empty array yields an empty result.
            List<string> includeList = new List<string>(onlyColumns);
            foreach (DataGridViewColumn dgvColumn in dgv.Columns)
            {
                // Visibility is not checked here. A column is returned when it exists in the table
                // and its DataPropertyName is listed, in grid order rather than list order:
                // onlyColumns {"B","A"} with grid order A, B gives A, B.
                if (dtb.Columns.Contains(dgvColumn.DataPropertyName))
                {
                    if (includeList.Contains(dgvColumn.DataPropertyName))
                    {
                        dtb.Columns[dgvColumn.DataPropertyName].Caption = dgvColumn.HeaderText;
                        Array.Resize(ref retour, retour.Length + 1);
                        retour.SetValue(dtb.Columns[dgvColumn.DataPropertyName], retour.Length - 1);
                    }
                }
            }
            return retour;
        }

        /// <summary>
        /// One delegate instance shared by every grid, so the -= in NumberingLinesActivate and
        /// NumberingLinesDeactivate finds the same handler that was added.
        /// </summary>
        private static DataGridViewRowPostPaintEventHandler _rowPostPaint = new DataGridViewRowPostPaintEventHandler(dgv_RowPostPaint);
        /// <summary>
        /// Draws the one-based row number into the row header after each row is painted, widening
        /// the header when the widest possible number would not fit.
        /// </summary>
        private static void dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                if (dgv != null && dgv.RowHeadersVisible)
                {
                    StringFormat format = new StringFormat();
                    int leftMarge = 12;
                    int delimitWidth = 1;
                    // A string of nines with as many digits as RowCount serves as the width
                    // sample: for 250 rows it measures "999".
                    string lasRow = new string('9', dgv.RowCount.ToString().Length);
                    int RowHeadersPaddingLeft = dgv.RowHeadersDefaultCellStyle.Padding.Left;
                    int RowHeadersPaddingRight = dgv.RowHeadersDefaultCellStyle.Padding.Right;
                    int RowHeadersPaddingTop = dgv.RowHeadersDefaultCellStyle.Padding.Top;
                    int RowHeadersPaddingBottom = dgv.RowHeadersDefaultCellStyle.Padding.Bottom;
                    SizeF size = e.Graphics.MeasureString(lasRow, dgv.RowHeadersDefaultCellStyle.Font);
                    // The needed width is the text width plus the 12-pixel left margin, the left
                    // and right padding, and 2 pixels of delimiter. The header is only ever
                    // widened here, never narrowed.
                    if (dgv.RowHeadersWidth < ((int)(size.Width + leftMarge + RowHeadersPaddingLeft + RowHeadersPaddingRight + delimitWidth * 2)))
                    {
                        dgv.RowHeadersWidth = (int)(size.Width + leftMarge + RowHeadersPaddingLeft + RowHeadersPaddingRight + delimitWidth * 2);
                    }
                    Brush b = new SolidBrush(dgv.RowHeadersDefaultCellStyle.ForeColor);
                    StringFormatEx.SetAlignment(format, dgv.RowHeadersDefaultCellStyle.Alignment);
                    // Text follows the header style's alignment and wraps only when WrapMode is
                    // True.
                    if (dgv.RowHeadersDefaultCellStyle.WrapMode != DataGridViewTriState.True)
                    {
                        format.FormatFlags = StringFormatFlags.NoWrap;
                    }
                    // The text box inside the header is shifted right by the margin and the left
                    // padding. It is shrunk by the padding and by one delimiter pixel on the right
                    // and at the bottom.
                    RectangleF rect = new RectangleF(e.RowBounds.Location.X + leftMarge + RowHeadersPaddingLeft, e.RowBounds.Location.Y + RowHeadersPaddingTop, dgv.RowHeadersWidth - leftMarge - RowHeadersPaddingLeft - RowHeadersPaddingRight - delimitWidth, e.RowBounds.Height - RowHeadersPaddingTop - RowHeadersPaddingBottom - delimitWidth);
                    // RowIndex is zero-based, so row 0 shows "1". The number is drawn on each
                    // paint and is not stored in the header cell.
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), dgv.RowHeadersDefaultCellStyle.Font, b, rect, format);
                    b.Dispose();
                    format.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex, MethodBase.GetCurrentMethod());
            }
        }
        public static void SetDoubleBuffered(this DataGridView dgv, bool value)
        {
            // DoubleBuffered is protected on Control, so it is set by name through PropertyInfoEx.
            PropertyInfoEx.SetValue(dgv, value, "DoubleBuffered");
        }
        public static void CurrentCellToClipboard(this DataGridView dgv)
        {
            if (dgv.CurrentCell != null)
            {
                // Null, DBNull and values whose text is empty are not copied, and the clipboard
                // keeps its previous content in those cases.
                if (dgv.CurrentCell.Value != null && dgv.CurrentCell.Value != DBNull.Value && dgv.CurrentCell.Value.ToString() != "")
                {
                    // The raw cell value, not its formatted text, is placed on the clipboard.
                    DataObject dataO = new DataObject(dgv.CurrentCell.Value);
                    if (dataO != null)
                    {
                        Clipboard.SetDataObject(dataO);
                    }
                }
            }
        }
        /// <summary>
        /// Each member name is used as the name of a field on the grid whose value keys the Events
        /// list. Only the names matter, not the numeric values, and renaming a member changes which
        /// field is looked up.
        /// </summary>
        public enum Events { EVENT_DATAGRIDVIEWALLOWUSERTOADDROWSCHANGED, EVENT_DATAGRIDVIEWALLOWUSERTODELETEROWSCHANGED, EVENT_DATAGRIDVIEWALLOWUSERTOORDERCOLUMNSCHANGED, EVENT_DATAGRIDVIEWALLOWUSERTORESIZECOLUMNSCHANGED, EVENT_DATAGRIDVIEWALLOWUSERTORESIZEROWSCHANGED, EVENT_DATAGRIDVIEWALTERNATINGROWSDEFAULTCELLSTYLECHANGED, EVENT_DATAGRIDVIEWAUTOGENERATECOLUMNSCHANGED, EVENT_DATAGRIDVIEWAUTOSIZECOLUMNMODECHANGED, EVENT_DATAGRIDVIEWAUTOSIZECOLUMNSMODECHANGED, EVENT_DATAGRIDVIEWAUTOSIZEROWSMODECHANGED, EVENT_DATAGRIDVIEWBACKGROUNDCOLORCHANGED, EVENT_DATAGRIDVIEWBORDERSTYLECHANGED, EVENT_DATAGRIDVIEWCANCELROWEDIT, EVENT_DATAGRIDVIEWCELLBEGINEDIT, EVENT_DATAGRIDVIEWCELLBORDERSTYLECHANGED, EVENT_DATAGRIDVIEWCELLCLICK, EVENT_DATAGRIDVIEWCELLCONTENTCLICK, EVENT_DATAGRIDVIEWCELLCONTENTDOUBLECLICK, EVENT_DATAGRIDVIEWCELLCONTEXTMENUSTRIPCHANGED, EVENT_DATAGRIDVIEWCELLCONTEXTMENUSTRIPNEEDED, EVENT_DATAGRIDVIEWCELLDOUBLECLICK, EVENT_DATAGRIDVIEWCELLENDEDIT, EVENT_DATAGRIDVIEWCELLENTER, EVENT_DATAGRIDVIEWCELLERRORTEXTCHANGED, EVENT_DATAGRIDVIEWCELLERRORTEXTNEEDED, EVENT_DATAGRIDVIEWCELLFORMATTING, EVENT_DATAGRIDVIEWCELLLEAVE, EVENT_DATAGRIDVIEWCELLMOUSECLICK, EVENT_DATAGRIDVIEWCELLMOUSEDOUBLECLICK, EVENT_DATAGRIDVIEWCELLMOUSEDOWN, EVENT_DATAGRIDVIEWCELLMOUSEENTER, EVENT_DATAGRIDVIEWCELLMOUSELEAVE, EVENT_DATAGRIDVIEWCELLMOUSEMOVE, EVENT_DATAGRIDVIEWCELLMOUSEUP, EVENT_DATAGRIDVIEWCELLPAINTING, EVENT_DATAGRIDVIEWCELLPARSING, EVENT_DATAGRIDVIEWCELLSTATECHANGED, EVENT_DATAGRIDVIEWCELLSTYLECHANGED, EVENT_DATAGRIDVIEWCELLSTYLECONTENTCHANGED, EVENT_DATAGRIDVIEWCELLTOOLTIPTEXTCHANGED, EVENT_DATAGRIDVIEWCELLTOOLTIPTEXTNEEDED, EVENT_DATAGRIDVIEWCELLVALIDATED, EVENT_DATAGRIDVIEWCELLVALIDATING, EVENT_DATAGRIDVIEWCELLVALUECHANGED, EVENT_DATAGRIDVIEWCELLVALUENEEDED, EVENT_DATAGRIDVIEWCELLVALUEPUSHED, EVENT_DATAGRIDVIEWCOLUMNADDED, EVENT_DATAGRIDVIEWCOLUMNCONTEXTMENUSTRIPCHANGED, EVENT_DATAGRIDVIEWCOLUMNDATAPROPERTYNAMECHANGED, EVENT_DATAGRIDVIEWCOLUMNDEFAULTCELLSTYLECHANGED, EVENT_DATAGRIDVIEWCOLUMNDISPLAYINDEXCHANGED, EVENT_DATAGRIDVIEWCOLUMNDIVIDERDOUBLECLICK, EVENT_DATAGRIDVIEWCOLUMNDIVIDERWIDTHCHANGED, EVENT_DATAGRIDVIEWCOLUMNHEADERCELLCHANGED, EVENT_DATAGRIDVIEWCOLUMNHEADERMOUSECLICK, EVENT_DATAGRIDVIEWCOLUMNHEADERMOUSEDOUBLECLICK, EVENT_DATAGRIDVIEWCOLUMNHEADERSBORDERSTYLECHANGED, EVENT_DATAGRIDVIEWCOLUMNHEADERSDEFAULTCELLSTYLECHANGED, EVENT_DATAGRIDVIEWCOLUMNHEADERSHEIGHTCHANGED, EVENT_DATAGRIDVIEWCOLUMNHEADERSHEIGHTSIZEMODECHANGED, EVENT_DATAGRIDVIEWCOLUMNMINIMUMWIDTHCHANGED, EVENT_DATAGRIDVIEWCOLUMNNAMECHANGED, EVENT_DATAGRIDVIEWCOLUMNREMOVED, EVENT_DATAGRIDVIEWCOLUMNSORTMODECHANGED, EVENT_DATAGRIDVIEWCOLUMNSTATECHANGED, EVENT_DATAGRIDVIEWCOLUMNTOOLTIPTEXTCHANGED, EVENT_DATAGRIDVIEWCOLUMNWIDTHCHANGED, EVENT_DATAGRIDVIEWCURRENTCELLCHANGED, EVENT_DATAGRIDVIEWCURRENTCELLDIRTYSTATECHANGED, EVENT_DATAGRIDVIEWDATABINDINGCOMPLETE, EVENT_DATAGRIDVIEWDATAERROR, EVENT_DATAGRIDVIEWDATAMEMBERCHANGED, EVENT_DATAGRIDVIEWDATASOURCECHANGED, EVENT_DATAGRIDVIEWDEFAULTCELLSTYLECHANGED, EVENT_DATAGRIDVIEWDEFAULTVALUESNEEDED, EVENT_DATAGRIDVIEWEDITINGCONTROLSHOWING, EVENT_DATAGRIDVIEWEDITMODECHANGED, EVENT_DATAGRIDVIEWGRIDCOLORCHANGED, EVENT_DATAGRIDVIEWMULTISELECTCHANGED, EVENT_DATAGRIDVIEWNEWROWNEEDED, EVENT_DATAGRIDVIEWREADONLYCHANGED, EVENT_DATAGRIDVIEWROWCONTEXTMENUSTRIPCHANGED, EVENT_DATAGRIDVIEWROWCONTEXTMENUSTRIPNEEDED, EVENT_DATAGRIDVIEWROWDEFAULTCELLSTYLECHANGED, EVENT_DATAGRIDVIEWROWDIRTYSTATENEEDED, EVENT_DATAGRIDVIEWROWDIVIDERDOUBLECLICK, EVENT_DATAGRIDVIEWROWDIVIDERHEIGHTCHANGED, EVENT_DATAGRIDVIEWROWENTER, EVENT_DATAGRIDVIEWROWERRORTEXTCHANGED, EVENT_DATAGRIDVIEWROWERRORTEXTNEEDED, EVENT_DATAGRIDVIEWROWHEADERCELLCHANGED, EVENT_DATAGRIDVIEWROWHEADERMOUSECLICK, EVENT_DATAGRIDVIEWROWHEADERMOUSEDOUBLECLICK, EVENT_DATAGRIDVIEWROWHEADERSBORDERSTYLECHANGED, EVENT_DATAGRIDVIEWROWHEADERSDEFAULTCELLSTYLECHANGED, EVENT_DATAGRIDVIEWROWHEADERSWIDTHCHANGED, EVENT_DATAGRIDVIEWROWHEADERSWIDTHSIZEMODECHANGED, EVENT_DATAGRIDVIEWROWHEIGHTCHANGED, EVENT_DATAGRIDVIEWROWHEIGHTINFONEEDED, EVENT_DATAGRIDVIEWROWHEIGHTINFOPUSHED, EVENT_DATAGRIDVIEWROWLEAVE, EVENT_DATAGRIDVIEWROWMINIMUMHEIGHTCHANGED, EVENT_DATAGRIDVIEWROWPOSTPAINT, EVENT_DATAGRIDVIEWROWPREPAINT, EVENT_DATAGRIDVIEWROWSADDED, EVENT_DATAGRIDVIEWROWSDEFAULTCELLSTYLECHANGED, EVENT_DATAGRIDVIEWROWSREMOVED, EVENT_DATAGRIDVIEWROWSTATECHANGED, EVENT_DATAGRIDVIEWROWUNSHARED, EVENT_DATAGRIDVIEWROWVALIDATED, EVENT_DATAGRIDVIEWROWVALIDATING, EVENT_DATAGRIDVIEWSCROLL, EVENT_DATAGRIDVIEWSELECTIONCHANGED, EVENT_DATAGRIDVIEWSORTCOMPARE, EVENT_DATAGRIDVIEWSORTED, EVENT_DATAGRIDVIEWUSERADDEDROW, EVENT_DATAGRIDVIEWUSERDELETEDROW, EVENT_DATAGRIDVIEWUSERDELETINGROW }
        /// <summary>Retourne l'événement passé en paramètre.</summary>
        /// <returns>Un Delegate.</returns>
        public static Delegate GetEvent(this DataGridView dgv, Events ev)
        {
            Delegate retour = null;
            try
            {
                // Reads the control's protected Events list and the key object held in the field
                // named after ev. Indexing the list with that key yields the combined delegate for
                // the event, or null when nothing is subscribed.
                EventHandlerList el = PropertyInfoEx.GetValue<EventHandlerList>(dgv, "Events");
                object EventObj = FieldInfoEx.GetValue<object>(dgv, ev.ToString());
                retour = el[EventObj];
            }
            catch (Exception ex)
            {
                // On any failure the error is shown and null is returned.
                MessageService.ShowError(ex, MethodBase.GetCurrentMethod());
            }
            return retour;
        }
        public static bool IsDeclaredEvent(this DataGridView dgv, Events ev)
        {
            Delegate handler = null;
            try
            {
                // GetEvent already catches and returns null, so a failed lookup reads as "not
                // declared".
                handler = dgv.GetEvent(ev);
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex, MethodBase.GetCurrentMethod());
            }
            return (handler != null);
        }
        /// <summary>Détruit l'événement passé en paramètre.</summary>
        public static void RemoveHandler(this DataGridView dgv, Events ev)
        {
            try
            {
                EventHandlerList el = PropertyInfoEx.GetValue<EventHandlerList>(dgv, "Events");
                object EventObj = FieldInfoEx.GetValue<object>(dgv, ev.ToString());
                // The whole delegate stored under the key is removed, which detaches every
                // subscriber of that event at once, not just one.
                Delegate d = el[EventObj];
                el.RemoveHandler(EventObj, d);
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex, MethodBase.GetCurrentMethod());
            }
        }
        #region Pattern ...EXx
        /// <summary>
        /// Turns on painted numbering for this grid only. Because the numbers are computed from
        /// RowIndex at each repaint, they follow sorting and row insertions without further calls.
        /// </summary>
        public static void NumberingLinesActivate(this DataGridView dgv)
        {
            try
            {
                // Subscribed once: removing a handler that is not there does nothing (no lookup of
                // the framework's private event keys, which only the .NET Framework names so).
                dgv.RowPostPaint -= _rowPostPaint;
                dgv.RowPostPaint += _rowPostPaint;
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex, MethodBase.GetCurrentMethod());
            }
        }
        public static void NumberingLinesDeactivate(this DataGridView dgv)
        {
            try
            {
                // A header width widened by the painter stays as it is after deactivation.
                dgv.RowPostPaint -= _rowPostPaint;
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex, MethodBase.GetCurrentMethod());
            }
        }
        #endregion
        /// <summary>Renumérote les lignes de la DataGridView.</summary>
        public static void RenumberLines(this DataGridView dgv)
        {
            // The default overload lets the user resize the row header column.
            dgv.RenumberLines(DataGridViewRowHeadersWidthSizeMode.EnableResizing);
        }
        /// <summary>Renumérote les lignes de la DataGridView.</summary>
        public static void RenumberLines(this DataGridView dgv, DataGridViewRowHeadersWidthSizeMode sizeMode)
        {
            // Writes each number as text into the header cell. Unlike the painted numbering, this
            // is static: after sorting, adding or removing rows, the method must be called again.
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                dgv.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }
            // The size mode is applied after the values are written; with AutoSizeToAllHeaders,
            // the header width then follows the longest number.
            dgv.RowHeadersWidthSizeMode = sizeMode;
        }
        /// <summary>Ré-indique les numéros de lignes des colonnes de type entier d'un DataGridView.</summary>
        /// <param name="lpColumn">
        /// Nom de la colonne à ré-indexer. Si la colonne n'est pas indiquée, rien n'est fait.
        /// <br />Les types autorisés sont les suivants : Int16, UInt16, Int32, UInt32, Int64, UInt64 (éventuellement nullables).
        /// </param>
        public static void ReLpColumns(this DataGridView dgv, string lpColumn)
        {
            // A null grid, an empty grid or a null column name returns without change. An unknown
            // column name is not checked here, so the Cells indexer raises its own exception.
            if (dgv == null || dgv.Rows == null || dgv.Rows.Count == 0 || lpColumn == null)
            {
                return;
            }

            // The value type of the first row's cell decides the counter type, so each assigned
            // value matches the column type. Any other type, such as decimal or string, leaves the
            // column untouched.
            if (
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(Int16))
                ||
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(Int16?))
                )
            {
                // Rows get 1, 2, 3 and so on in grid order; cpt++ assigns the current value and
                // then increments it.
                Int16 cpt = 1;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    row.Cells[lpColumn].Value = cpt++;
                }
            }
            else if (
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(UInt16))
                ||
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(UInt16?))
                )
            {
                UInt16 cpt = 1;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    row.Cells[lpColumn].Value = cpt++;
                }
            }
            else if (
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(Int32))
                ||
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(Int32?))
                )
            {
                Int32 cpt = 1;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    row.Cells[lpColumn].Value = cpt++;
                }
            }
            else if (
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(UInt32))
                ||
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(UInt32?))
                )
            {
                UInt32 cpt = 1;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    row.Cells[lpColumn].Value = cpt++;
                }
            }
            else if (
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(Int64))
                ||
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(Int64?))
                )
            {
                Int64 cpt = 1;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    row.Cells[lpColumn].Value = cpt++;
                }
            }
            else if (
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(UInt64))
                ||
                (dgv.Rows[0].Cells[lpColumn].ValueType == typeof(UInt64?))
                )
            {
                UInt64 cpt = 1;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    row.Cells[lpColumn].Value = cpt++;
                }
            }
        }
        /// <summary>Récupère les informations sur les hits d'un DataGridView.</summary>
        public static DataGridView.HitTestInfo HitTest(this DataGridView dgv)
        {
            // Control.MousePosition is in screen coordinates and HitTest expects client
            // coordinates. For example, the mouse at screen (500, 300) over a grid whose client
            // origin is at (400, 250) tests the point (100, 50).
            Point p = dgv.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            return dgv.HitTest(p.X, p.Y);
        }
    }
}
