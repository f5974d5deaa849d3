/*
 * Turns a ProgressBar into the editing control for a progress-bar grid cell through the
 * IDataGridViewEditingControl contract. The grid assigns EditingControlDataGridView and
 * EditingControlRowIndex and applies the cell style. It prepares the control for editing, then
 * reads EditingControlFormattedValue and EditingControlValueChanged to commit. The formatted value
 * is simply the control's Text. Keyboard routing decides which keys the control keeps and which go
 * to the grid. Most of it looks up the first TextBox among the child controls with
 * DataGridViewProgressBarCell.FirstControlOfType, and the text-specific cases change their answer
 * when none is found.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Windows.Forms
{
    [DesignTimeVisible(false)]
    public class DataGridViewProgressBarEditingControl : System.Windows.Forms.ProgressBar, IDataGridViewEditingControl
    {
        /// <summary>
        /// Each mask covers one column or one row of the nine alignments, so an alignment ANDed
        /// with a mask is non-zero exactly when it lies in that column or row.
        /// </summary>
        private static readonly DataGridViewContentAlignment anyRight = DataGridViewContentAlignment.TopRight | DataGridViewContentAlignment.MiddleRight | DataGridViewContentAlignment.BottomRight;
        private static readonly DataGridViewContentAlignment anyCenter = DataGridViewContentAlignment.TopCenter | DataGridViewContentAlignment.MiddleCenter | DataGridViewContentAlignment.BottomCenter;
        private static readonly DataGridViewContentAlignment anyTop = DataGridViewContentAlignment.TopLeft |
                                    DataGridViewContentAlignment.TopCenter |
                                    DataGridViewContentAlignment.TopRight;

        /// <summary>
        /// Assigned by the grid through EditingControlDataGridView; NotifyDataGridViewOfValueChange
        /// and ApplyCellStyleToEditingControl dereference it, so it must be set before either runs.
        /// </summary>
        private DataGridView dataGridView;
        /// <summary>
        /// Raised once per edit by NotifyDataGridViewOfValueChange and cleared only through
        /// EditingControlValueChanged; it also decides whether PageUp and PageDown stay in the
        /// control.
        /// </summary>
        private bool valueChanged;
        private int rowIndex;
        /// <summary>
        /// Computed in ApplyCellStyleToEditingControl and reported through
        /// RepositionEditingControlOnValueChange.
        /// </summary>
        private bool repositionOnValueChange;
        public DataGridViewProgressBarEditingControl()
        {
            // Keeps the control out of the tab order.
            this.TabStop = false;
        }
        /// <summary>
        /// The guard means repeated changes mark the current cell dirty only once, until
        /// valueChanged is cleared again.
        /// </summary>
        private void NotifyDataGridViewOfValueChange()
        {
            if (!this.valueChanged)
            {
                // Let the DataGridView know about the value change
                this.valueChanged = true;
                this.dataGridView.NotifyCurrentCellDirty(true);
            }
        }
        // Needed for the tab key functionality
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // The text box may be null here; the Return and LineFeed cases end up consuming the
            // key either way.
            TextBox textBox = DataGridViewProgressBarCell.FirstControlOfType<TextBox>(this.Controls);
            // The key code is read from the message's WParam.
            switch ((Keys)(int)m.WParam)
            {
                case Keys.Return:
                    // For Return, the second branch catches every message with code 0x102 that the
                    // first misses, so all such messages are consumed whatever the modifiers or
                    // text box; other message codes go to the base.
                    if (m.Msg == 0x102 && ((ModifierKeys != Keys.Shift) || textBox == null || textBox.Multiline == false || !textBox.AcceptsReturn))
                    {
                        return true;
                    }
                    else if (m.Msg == 0x102)
                    {
                        return true;
                    }
                    break;
                case Keys.LineFeed:
                    // Likewise, Ctrl with LineFeed under code 0x102 is consumed whether or not a
                    // multiline text box exists.
                    if ((m.Msg == 0x102 && ModifierKeys == Keys.Control && textBox != null && textBox.Multiline == true && textBox.AcceptsReturn)
                        || (m.Msg == 0x102 && ModifierKeys == Keys.Control))
                    {
                        return true;
                    }
                    break;
                case Keys.A:
                    // Ctrl+A under message code 0x100 selects all text in the child text box and
                    // consumes the key; without a text box it goes to the base handler.
                    if (m.Msg == 0x100 && ModifierKeys == Keys.Control
                        && textBox != null)
                    {
                        textBox.SelectAll();
                        return true;
                    }
                    break;
            }
            return base.ProcessKeyEventArgs(ref m);
        }
        /// <summary>
        /// Right takes priority over centre, and anything else, including NotSet (zero), maps to
        /// Left. For example, MiddleCenter gives Center and BottomRight gives Right.
        /// </summary>
        private static HorizontalAlignment TranslateAlignment(DataGridViewContentAlignment align)
        {
            if ((align & anyRight) != 0)
            {
                return HorizontalAlignment.Right;
            }
            else if ((align & anyCenter) != 0)
            {
                return HorizontalAlignment.Center;
            }
            else
            {
                return HorizontalAlignment.Left;
            }
        }
        public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            // For example, a style colour with alpha 128 and RGB 200,200,200 becomes the same RGB
            // at alpha 255, and the grid's editing panel behind the control is painted that colour
            // too.
            if (dataGridViewCellStyle.BackColor.A < 255)
            {
                // The ProgressBar control does not support transparency
                Color opaqueBackColor = Color.FromArgb(255, dataGridViewCellStyle.BackColor);
                this.BackColor = opaqueBackColor;
                this.dataGridView.EditingPanel.BackColor = opaqueBackColor;
            }
            else
            {
                this.BackColor = dataGridViewCellStyle.BackColor;
            }
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            TextBox editingTextBox = DataGridViewProgressBarCell.FirstControlOfType<TextBox>(this.Controls);
            if (editingTextBox != null)
            {
                // WordWrap is only ever switched on here, so a text box that had it on keeps it
                // when a later style has no wrapping.
                if (dataGridViewCellStyle.WrapMode == DataGridViewTriState.True)
                {
                    editingTextBox.WordWrap = true;
                }
                editingTextBox.TextAlign = DataGridViewProgressBarEditingControl.TranslateAlignment(dataGridViewCellStyle.Alignment);
                // Repositioning is requested only for wrapped text that is not top-aligned, e.g.
                // MiddleCenter with WrapMode True gives true, TopLeft gives false. Without a child
                // text box the flag keeps its previous value.
                this.repositionOnValueChange = dataGridViewCellStyle.WrapMode == DataGridViewTriState.True && (dataGridViewCellStyle.Alignment & anyTop) == 0;
            }
        }
        public virtual DataGridView EditingControlDataGridView
        {
            get
            {
                return this.dataGridView;
            }
            set
            {
                this.dataGridView = value;
            }
        }
        public virtual object EditingControlFormattedValue
        {
            get
            {
                return this.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                // The value is cast to string, so any other type throws InvalidCastException.
                this.Text = (string)value;
            }
        }
        public virtual int EditingControlRowIndex
        {
            get
            {
                return this.rowIndex;
            }
            set
            {
                this.rowIndex = value;
            }
        }
        public virtual bool EditingControlValueChanged
        {
            get
            {
                return this.valueChanged;
            }
            set
            {
                this.valueChanged = value;
            }
        }
        /// <summary>
        /// Returns true to keep a key in this control and false to let the grid handle it. Keys no
        /// case claims stay here only when the grid does not want them.
        /// </summary>
        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            TextBox editingTextBox = DataGridViewProgressBarCell.FirstControlOfType<TextBox>(this.Controls);
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Right:
                    // For left-to-right text, Right stays in the control unless the caret sits at
                    // the end with nothing selected. With "50%" and the caret at 3, the grid moves
                    // to the next cell. With no text box, the negated test is true, so the key
                    // stays here.
                    if ((this.RightToLeft == RightToLeft.No && !(editingTextBox != null && editingTextBox.SelectionLength == 0 && editingTextBox.SelectionStart == editingTextBox.Text.Length))
                        || (this.RightToLeft == RightToLeft.Yes && !(editingTextBox != null && editingTextBox.SelectionLength == 0 && editingTextBox.SelectionStart == 0)))
                    {
                        return true;
                    }
                    break;
                case Keys.Left:
                    // Mirror of Right: in left-to-right text Left goes to the grid only when the
                    // caret is at position 0 with no selection.
                    if ((this.RightToLeft == RightToLeft.No && !(editingTextBox != null && editingTextBox.SelectionLength == 0 && editingTextBox.SelectionStart == 0))
                        || (this.RightToLeft == RightToLeft.Yes && !(editingTextBox != null && editingTextBox.SelectionLength == 0 && editingTextBox.SelectionStart == editingTextBox.Text.Length)))
                    {
                        return true;
                    }
                    break;
                case Keys.Down:
                    if (editingTextBox != null)
                    {
                        // Down stays here while a line break follows the end of the selection,
                        // meaning the caret is not yet on the last line.
                        int selectionEnd = editingTextBox.SelectionStart + editingTextBox.SelectionLength;
                        if (editingTextBox.Text.IndexOf("\r\n", selectionEnd) != -1)
                        {
                            return true;
                        }
                    }
                    break;
                case Keys.Up:
                    // Up stays here when the selection end is at or past the first line break,
                    // meaning the caret is not on the first line.
                    if (editingTextBox != null
                        && (editingTextBox.Text.IndexOf("\r\n") >= 0)
                        && (editingTextBox.SelectionStart + editingTextBox.SelectionLength >= editingTextBox.Text.IndexOf("\r\n")))
                    {
                        return true;
                    }
                    break;
                case Keys.Home:
                case Keys.End:
                    // Home and End stay here unless all the text is already selected.
                    if (editingTextBox != null && editingTextBox.SelectionLength != editingTextBox.Text.Length)
                    {
                        return true;
                    }
                    break;
                case Keys.Prior:
                case Keys.Next:
                    // PageUp and PageDown stay in the control only once the value has changed
                    // during this edit.
                    if (this.valueChanged)
                    {
                        return true;
                    }
                    break;
                case Keys.Delete:
                    // Delete stays here while there is a selection or a character after the caret
                    // to delete.
                    if (editingTextBox != null && (editingTextBox.SelectionLength > 0 || editingTextBox.SelectionStart < editingTextBox.Text.Length))
                    {
                        return true;
                    }
                    break;
                case Keys.Enter:
                    // Only Shift+Enter, with no Ctrl or Alt, is kept, and only for a multiline
                    // text box that accepts returns.
                    if ((keyData & (Keys.Shift | Keys.Control | Keys.Alt)) == Keys.Shift && editingTextBox != null && editingTextBox.Multiline == true && editingTextBox.AcceptsReturn)
                    {
                        return true;
                    }
                    break;
            }
            return !dataGridViewWantsInputKey;
        }
        public virtual Cursor EditingPanelCursor
        {
            get
            {
                return Cursors.Default;
            }
        }
        /// <summary>
        /// The error context is ignored; the raw Text is returned for both formatting and parsing.
        /// </summary>
        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }
        /// <summary>
        /// With no child text box this does nothing.
        /// </summary>
        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
            TextBox editingTextBox = DataGridViewProgressBarCell.FirstControlOfType<TextBox>(this.Controls);
            if (editingTextBox != null)
            {
                if (selectAll)
                {
                    editingTextBox.SelectAll();
                }
                else
                {
                    // Do not select all the text, but
                    // position the caret at the end of the text
                    editingTextBox.SelectionStart = editingTextBox.Text.Length;
                }
            }
        }
        public virtual bool RepositionEditingControlOnValueChange
        {
            get
            {
                return this.repositionOnValueChange;
            }
        }
    }
}
