/*
 * A text-box-derived DataGridView cell that draws its integer value as a horizontal progress bar
 * between a per-cell Minimum and Maximum, optionally with the formatted value painted on top.
 * Setting Minimum or Maximum goes through SetMinimum and SetMaximum. These keep the minimum no
 * greater than the maximum, clamp the stored value into the new range, and copy the bound to the
 * editing control when it is editing this row; the setters then call OnCommonChange to repaint.
 * Clone copies the three settings, and Paint draws the background, the bar, the chunks and the
 * text in that order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GarteRen.WF.Windows.Forms
{
    public class DataGridViewProgressBarCell : DataGridViewTextBoxCell
    {
        #region Fields

        /// <summary>
        /// Returned by EditType, so the grid creates this control type when the cell enters edit
        /// mode.
        /// </summary>
        private static Type defaultEditType = typeof(DataGridViewProgressBarEditingControl);
        /// <summary>
        /// Value type used when neither the column nor the data source supplies one.
        /// </summary>
        private static Type defaultValueType = typeof(System.Int32);
        private static Type cellType = typeof(DataGridViewProgressBarCell);

        internal const int DATAGRIDVIEWPROGRESSBARCELL_defaultMaximum = 100;
        internal const int DATAGRIDVIEWPROGRESSBARCELL_defaultMinimum = 0;
        /// <summary>
        /// A custom numeric format with a quoted literal: 42 formats as "42%".
        /// </summary>
        internal const string DATAGRIDVIEWPROGRESSBARCELL_defaultCellStyleFormat = "0\"%\"";
        internal const DataGridViewContentAlignment DATAGRIDVIEWPROGRESSBARCELL_defaultCellStyleAlignment = DataGridViewContentAlignment.MiddleCenter;
        internal const bool DATAGRIDVIEWPROGRESSBARCELL_defaultValueTextVisible = true;

        /// <summary>
        /// The per-cell range defaults to 0..100 and is copied by Clone.
        /// </summary>
        private int _minimum = DATAGRIDVIEWPROGRESSBARCELL_defaultMinimum;
        private int _maximum = DATAGRIDVIEWPROGRESSBARCELL_defaultMaximum;
        private bool _valueTextVisible = DATAGRIDVIEWPROGRESSBARCELL_defaultValueTextVisible;

        /// <summary>
        /// Gap in pixels between the bar's outline and its filled chunks, on each side.
        /// </summary>
        private static int _progressBarBorderWidth = 1;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the DataGridViewProgressBarCell class.</summary>
        public DataGridViewProgressBarCell()
        {
        }

        #endregion

        #region Methods

        private bool OwnsEditingProgressBar(int rowIndex)
        {
            // True only when a progress bar editing control is editing this cell's row; -1 marks a
            // shared cell, which never owns the editor.
            return rowIndex != -1 && this.EditingProgressBar != null && rowIndex == this.EditingProgressBar.EditingControlRowIndex;
        }

        /// <summary>
        /// Clamps into [_minimum, _maximum]: with 0..100, 130 becomes 100 and -5 becomes 0.
        /// </summary>
        private int Constrain(int value)
        {
            if (value < this._minimum)
            {
                value = this._minimum;
            }

            if (value > this._maximum)
            {
                value = this._maximum;
            }

            return value;
        }

        private void OnCommonChange()
        {
            // Nothing is repainted while the cell is detached or its grid is being disposed.
            if (this.DataGridView != null && !this.DataGridView.IsDisposed && !this.DataGridView.Disposing)
            {
                // A shared cell (RowIndex -1) stands for many rows, so the whole column is
                // invalidated; otherwise only this cell is refreshed.
                if (this.RowIndex == -1)
                {
                    this.DataGridView.InvalidateColumn(this.ColumnIndex);
                }
                else
                {
                    this.DataGridView.UpdateCellValue(this.ColumnIndex, this.RowIndex);
                }
            }
        }

        #endregion

        #region Properties

        private DataGridViewProgressBarEditingControl EditingProgressBar
        {
            get
            {
                // Null when nothing is being edited or the editing control is of another type.
                return this.DataGridView.EditingControl as DataGridViewProgressBarEditingControl;
            }
        }

        /// <summary>Retrieve the first control of indicated type contained in a collection.</summary>
        /// <typeparam name="T">Type searched.</typeparam>
        /// <param name="controls">Collection.</param>
        /// <returns>The first element of type T found.</returns>
        internal static T FirstControlOfType<T>(Control.ControlCollection controls)
        {
            try
            {
                // Any exception during enumeration is swallowed and default(T) is returned, which
                // is null for reference types.
                return controls.OfType<T>().FirstOrDefault();
            }
            catch { }
            return default(T);
        }

        #endregion

        #region Internal Methods

        internal void SetMaximum(int rowIndex, int value)
        {
            // Lowering the maximum below the minimum drags the minimum down: 20..50 with a maximum
            // of 10 becomes 10..10. Unlike SetMinimum, no lower bound is checked here.
            _maximum = value;
            if (this._minimum > this._maximum)
            {
                this._minimum = this._maximum;
            }

            // The current value is clamped into the new range and written back only when it
            // changed; for example, 80 becomes 50 after the maximum drops to 50. Null and DBNull
            // are left as they are.
            object obj = this.GetValue(rowIndex);
            if (obj != null && !(obj is DBNull))
            {
                int value2 = Convert.ToInt32(obj);
                int num = Constrain(value2);
                if (num != value2)
                {
                    this.SetValue(rowIndex, num);
                }
            }

            // Keeps an open editor in step with the new bound.
            if (this.OwnsEditingProgressBar(rowIndex))
            {
                this.EditingProgressBar.Maximum = value;
            }
        }

        internal void SetMinimum(int rowIndex, int value)
        {
            // A negative minimum is rejected with ArgumentOutOfRangeException before any state
            // changes.
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException("Minimum", SR.GetString("InvalidLowBoundArgumentEx", new object[]
                {
                    "Minimum", 
                    value.ToString(CultureInfo.CurrentCulture), 
                    0.ToString(CultureInfo.CurrentCulture)
                }));
            }

            this._minimum = value;
            // Raising the minimum above the maximum pushes the maximum up: 0..50 with a minimum of
            // 70 becomes 70..70.
            if (this._minimum > this._maximum)
            {
                this._maximum = value;
            }

            object obj = this.GetValue(rowIndex);
            if (obj != null && !(obj is DBNull))
            {
                int value2 = Convert.ToInt32(obj);
                int num = Constrain(value2);
                if (num != value2)
                {
                    this.SetValue(rowIndex, num);
                }
            }

            if (this.OwnsEditingProgressBar(rowIndex))
            {
                this.EditingProgressBar.Minimum = value;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Make copy of this object.
        /// </summary>
        public override object Clone()
        {
            // Settings are assigned through the public properties, so the range adjustments of
            // SetMaximum and SetMinimum run on the copy.
            DataGridViewProgressBarCell dataGridViewProgressBarCell = base.Clone() as DataGridViewProgressBarCell;
            if (dataGridViewProgressBarCell != null)
            {
                dataGridViewProgressBarCell.Maximum = this.Maximum;
                dataGridViewProgressBarCell.Minimum = this.Minimum;
                dataGridViewProgressBarCell.ValueTextVisible = this.ValueTextVisible;
            }

            return dataGridViewProgressBarCell;
        }

        /// <summary>
        /// Override to detach some events.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void DetachEditingControl()
        {
            DataGridView dataGridView = this.DataGridView;
            // Detaching with no grid or no active editor throws InvalidOperationException.
            if (dataGridView == null || dataGridView.EditingControl == null)
            {
                throw new InvalidOperationException();
            }

            ProgressBar text = dataGridView.EditingControl as ProgressBar;
            if (text != null)
            {
                // If the progress bar hosts a TextBox, its undo history is cleared before the base
                // class detaches the editor.
                TextBox editingTextBox = DataGridViewProgressBarCell.FirstControlOfType<TextBox>(text.Controls);
                if (editingTextBox != null)
                {
                    editingTextBox.ClearUndo();
                }
            }

            base.DetachEditingControl();
        }

        /// <summary>
        /// Initiate the Editing control.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ProgressBar progressBar = this.DataGridView.EditingControl as ProgressBar;
            if (progressBar != null)
            {
                // The editor receives the cell's range. A formatted value that is not a string
                // leaves the editor text empty.
                progressBar.Maximum = Maximum;
                progressBar.Minimum = Minimum;

                string text = initialFormattedValue as string;
                if (text == null)
                {
                    progressBar.Text = string.Empty;
                }
                else
                {
                    progressBar.Text = text;
                }
            }
        }

        /// <summary>
        /// Returns a string representation for the current DataGridViewProgressBarCell in the form { ColumnIndex=number RowIndex=number}.
        /// </summary>
        public override string ToString()
        {
            return "DataGridViewProgressBarCell { ColumnIndex=" + this.ColumnIndex.ToString(CultureInfo.CurrentCulture) + ", RowIndex=" + this.RowIndex.ToString(CultureInfo.CurrentCulture) + " }";
        }

        #endregion

        #region Virtual properties

        /// <summary>
        /// Gets the type of the cell's editing control.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return defaultEditType;
            }
        }

        /// <summary>
        /// Gets the cell's value type.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                // A type supplied by the column or the bound data wins; Int32 is only the
                // fallback.
                Type valueType = base.ValueType;
                if (valueType != null)
                {
                    return valueType;
                }
                return defaultValueType;
            }
        }

        /// <summary>
        /// Gets or sets the maximumm for this cell.
        /// </summary>
        public int Maximum
        {
            get
            {
                return _maximum;
            }
            set
            {
                // An unchanged value does nothing and causes no repaint. Otherwise the bound is
                // applied for this cell's own row, and the cell or its column is refreshed.
                if (this._maximum != value)
                {
                    this.SetMaximum(this.RowIndex, value);
                    this.OnCommonChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the _minimum for this cell.
        /// </summary>
        public int Minimum
        {
            get
            {
                return this._minimum;
            }
            set
            {
                if (this._minimum != value)
                {
                    this.SetMinimum(this.RowIndex, value);
                    this.OnCommonChange();
                }
            }
        }

        public bool ValueTextVisible
        {
            get { return _valueTextVisible; }
            set
            {
                // Toggling the text only triggers a repaint; the range and the value are
                // untouched.
                if (_valueTextVisible != value)
                {
                    _valueTextVisible = value;
                    this.OnCommonChange();
                }
            }
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// This method is called whenever part of the cell need to be painted.
        /// Inherited classes can override.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The first pass paints everything except the content foreground, so the value text is
            // not drawn underneath the bar.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            // barBounds is the cell rectangle minus the border widths and the style padding.
            Rectangle inset = base.BorderWidths(advancedBorderStyle);
            Padding padding = cellStyle.Padding;
            Rectangle barBounds = new Rectangle(cellBounds.X + inset.Left + padding.Left,
                                                cellBounds.Y + inset.Top + padding.Top,
                                                cellBounds.Width - inset.Left - padding.Left - inset.Right - padding.Right,
                                                cellBounds.Height - inset.Top - padding.Top - inset.Bottom - padding.Bottom);
            // DBNull counts as 0 and so draws an empty bar.
            int val = value is DBNull ? 0 : Convert.ToInt32(value);
            // Chunks appear only for a positive value inside the range; a zero, negative or
            // out-of-range value draws the empty bar alone.
            if (val > 0 && val >= this.Minimum && val <= this.Maximum)
            {
                // Chunk width is proportional to the value's position in the range, using integer
                // division. A bar 102 pixels wide has an inner width of 100 (minus 2 border
                // pixels), so range 0..100 and value 25 give 25 pixels. An empty range (Maximum
                // equal to Minimum) fills the whole bar.
                Rectangle textBounds = new Rectangle(cellBounds.X + inset.Left + padding.Left + _progressBarBorderWidth,
                                                     cellBounds.Y + inset.Top + padding.Top + _progressBarBorderWidth,
                                                     this.Maximum > this.Minimum
                                                         ? ((barBounds.Width - (_progressBarBorderWidth * 2)) * (val - this.Minimum)) / (this.Maximum - this.Minimum)
                                                         : barBounds.Width - (_progressBarBorderWidth * 2),
                                                     barBounds.Height - (_progressBarBorderWidth * 2));
                ProgressBarRenderer.DrawHorizontalBar(graphics, barBounds);
                ProgressBarRenderer.DrawHorizontalChunks(graphics, textBounds);
            }
            else
            {
                ProgressBarRenderer.DrawHorizontalBar(graphics, barBounds);
            }

            // The second pass paints only the content foreground, placing the formatted text over
            // the bar.
            if (ValueTextVisible)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
            }
        }

        #endregion
    }
}
