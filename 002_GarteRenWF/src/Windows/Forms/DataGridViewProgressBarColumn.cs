/*
 * Makes a grid column whose cells are DataGridViewProgressBarCell instances and which always
 * reports itself read-only. It exposes the template cell's Minimum, Maximum and ValueTextVisible
 * as column properties. Each setter first writes the value to the cell template, which the grid
 * copies for rows added later. It then pushes the value into the shared cell of every existing row
 * at this column's index and invalidates the column so it repaints. The ShouldSerialize methods
 * tell the Windows Forms designer which properties differ from the defaults set here: range 0 to
 * 100, text visible, and a centred percent format.
 */
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.ComponentModel;
using GarteRen.WF;

namespace GarteRen.WF.Windows.Forms
{
    /// <summary>
    /// The grid clones CellTemplate for new rows, so the template is the single place the column's
    /// settings live between updates.
    /// </summary>
    public class DataGridViewProgressBarColumn : DataGridViewColumn
    {
        /// <summary>
        /// Passing a new cell to the base constructor makes it the CellTemplate, so the
        /// template-dependent properties work until someone assigns null to CellTemplate.
        /// </summary>
        public DataGridViewProgressBarColumn() : base(new DataGridViewProgressBarCell())
        {
            // This custom numeric format rounds to a whole number and appends a literal percent
            // sign, so a value of 42.6 displays as "43%".
            this.DefaultCellStyle.Format = "0\"%\"";
            this.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// The designer calls this by name to decide whether to save the style. It returns false
        /// when no style object exists, and true as soon as any property differs from the column
        /// defaults, including the format and alignment set in the constructor.
        /// </summary>
        private bool ShouldSerializeDefaultCellStyle()
        {
            if (!this.HasDefaultCellStyle)
            {
                return false;
            }
            DataGridViewCellStyle defaultCellStyle = this.DefaultCellStyle;
            return (!defaultCellStyle.BackColor.IsEmpty || !defaultCellStyle.ForeColor.IsEmpty || !defaultCellStyle.SelectionBackColor.IsEmpty || !defaultCellStyle.SelectionForeColor.IsEmpty || defaultCellStyle.Font != null || !defaultCellStyle.IsNullValueDefault || !defaultCellStyle.IsDataSourceNullValueDefault || defaultCellStyle.Format != "0\"%\"" || !defaultCellStyle.FormatProvider.Equals(CultureInfo.CurrentCulture) || defaultCellStyle.Alignment != DataGridViewContentAlignment.MiddleCenter || defaultCellStyle.WrapMode != DataGridViewTriState.NotSet || defaultCellStyle.Tag != null || !defaultCellStyle.Padding.Equals(Padding.Empty));
        }

        /// <summary>
        /// The default range is 0 to 100, so only a bound other than these is written out by the
        /// designer.
        /// </summary>
        private bool ShouldSerializeMaximum()
        {
            return !(this.Maximum.Equals(DataGridViewProgressBarCell.DATAGRIDVIEWPROGRESSBARCELL_defaultMaximum));
        }

        private bool ShouldSerializeMinimum()
        {
            return !(this.Minimum.Equals(DataGridViewProgressBarCell.DATAGRIDVIEWPROGRESSBARCELL_defaultMinimum));
        }

        /// <summary>
        /// Text is visible by default, so only false is persisted.
        /// </summary>
        private bool ShouldSerializeValueTextVisible()
        {
            return !(this.ValueTextVisible.Equals(true));
        }

        /// <summary>
        /// The CellTemplate setter rejects other cell types, so this cast only ever sees a
        /// progress-bar cell or null.
        /// </summary>
        private DataGridViewProgressBarCell ProgressBarCellTemplate
        {
            get
            {
                return ((DataGridViewProgressBarCell)this.CellTemplate);
            }
        }

        /// <summary>
        /// Produces text such as "DataGridViewProgressBarColumn { Name=Progress, Index=2 }". The
        /// index is -1 while the column is not in a grid.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder(100);
            sb.Append("DataGridViewProgressBarColumn { Name=");
            sb.Append(this.Name);
            sb.Append(", Index=");
            sb.Append(this.Index.ToString(CultureInfo.CurrentCulture));
            sb.Append(" }");
            return sb.ToString();
        }

        /// <summary>
        /// Null is accepted, but afterwards Maximum, Minimum and ValueTextVisible throw
        /// InvalidOperationException. Any non-progress-bar cell throws InvalidCastException before
        /// the base template is touched.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                if (value != null && !(value is DataGridViewProgressBarCell))
                {
                    throw new InvalidCastException(SR.GetString("DataGridViewTypeColumn_WrongCellTemplateType",
                        new object[] { "DataGridViewProgressBarCell" }));
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Only the getter is overridden, so whatever is assigned through the base setter, the
        /// column reports read-only and the grid does not start editing its cells.
        /// </summary>
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool ReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Overridden only to attach designer attributes; the style is still stored by the base
        /// class.
        /// </summary>
        [Category("Appearance")]
        [Description("Gets or sets the column's default cell style.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public override DataGridViewCellStyle DefaultCellStyle
        {
            get
            {
                return base.DefaultCellStyle;
            }
            set
            {
                base.DefaultCellStyle = value;
            }
        }

        /// <summary>
        /// The template-null check comes first in both accessors, so a column without a template
        /// fails with a clear message rather than a NullReferenceException.
        /// </summary>
        [Category("Behavior")]
        [Description("Gets or sets the maximum value of the range of the control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Maximum
        {
            get
            {
                if (this.ProgressBarCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }
                return this.ProgressBarCellTemplate.Maximum;
            }
            set
            {
                if (this.ProgressBarCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }
                this.ProgressBarCellTemplate.Maximum = value;
                if (this.DataGridView != null)
                {
                    DataGridViewRowCollection dataGridViewRows = this.DataGridView.Rows;
                    int rowCount = dataGridViewRows.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        // SharedRow reads a row without unsharing it, so the loop does not force
                        // every row into its own instance. A shared cell has no row index of its
                        // own, which is why SetMaximum receives rowIndex.
                        DataGridViewProgressBarCell progressBarCell = dataGridViewRows.SharedRow(rowIndex).Cells[this.Index] as DataGridViewProgressBarCell;
                        // Rows whose cell at this index is not a progress-bar cell are skipped
                        // rather than failing the cast.
                        if (progressBarCell != null)
                        {
                            progressBarCell.SetMaximum(rowIndex, value);
                        }
                    }
                    // Repaints only this column so existing cells show the new range at once.
                    this.DataGridView.InvalidateColumn(this.Index);
                }
            }
        }

        [Category("Behavior")]
        [Description("Gets or sets the minimum value of the range of the control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Minimum
        {
            get
            {
                if (this.ProgressBarCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }
                return this.ProgressBarCellTemplate.Minimum;
            }
            set
            {
                if (this.ProgressBarCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }
                // Minimum and Maximum are set independently; neither setter compares the new bound
                // with the other.
                this.ProgressBarCellTemplate.Minimum = value;
                if (this.DataGridView != null)
                {
                    DataGridViewRowCollection dataGridViewRows = this.DataGridView.Rows;
                    int rowCount = dataGridViewRows.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        DataGridViewProgressBarCell progressBarCell = dataGridViewRows.SharedRow(rowIndex).Cells[this.Index] as DataGridViewProgressBarCell;
                        if (progressBarCell != null)
                        {
                            progressBarCell.SetMinimum(rowIndex, value);
                        }
                    }
                    this.DataGridView.InvalidateColumn(this.Index);
                }
            }
        }

        [Category("Behavior")]
        [Description("Gets or sets a value indicating whether the value text is visible.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool ValueTextVisible
        {
            get
            {
                if (this.ProgressBarCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }
                return this.ProgressBarCellTemplate.ValueTextVisible;
            }
            set
            {
                if (this.ProgressBarCellTemplate == null)
                {
                    throw new InvalidOperationException("Operation cannot be completed because this DataGridViewColumn does not have a CellTemplate.");
                }
                // ValueTextVisible is assigned through the cell's property directly, with no row
                // index, unlike the range bounds.
                this.ProgressBarCellTemplate.ValueTextVisible = value;
                if (this.DataGridView != null)
                {
                    DataGridViewRowCollection dataGridViewRows = this.DataGridView.Rows;
                    int rowCount = dataGridViewRows.Count;
                    for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        DataGridViewProgressBarCell progressBarCell = dataGridViewRows.SharedRow(rowIndex).Cells[this.Index] as DataGridViewProgressBarCell;
                        if (progressBarCell != null)
                        {
                            progressBarCell.ValueTextVisible = value;
                        }
                    }
                    this.DataGridView.InvalidateColumn(this.Index);
                }
            }
        }
    }
}
