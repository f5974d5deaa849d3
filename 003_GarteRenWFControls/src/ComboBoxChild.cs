using System;
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
	/// <summary>
	/// The parts of a combo box that ComboBoxChild looks after.
	/// </summary>
	internal enum ComboBoxElements
	{
		/// <summary>
		/// The drop-down list.
		/// </summary>
		List
	}

	/// <summary>
	/// Looks after a part of a combo box for as long as the combo box lives: the drop-down list
	/// opens as wide as its longest item (and never narrower than the box), so that long paths and
	/// server names are read whole.
	/// </summary>
	internal class ComboBoxChild
	{
		private readonly ComboBox _comboBox;
		private readonly ComboBoxElements _element;

		internal ComboBoxChild(ComboBox comboBox, ComboBoxElements element)
		{
			_comboBox = comboBox;
			_element = element;
			if (element == ComboBoxElements.List)
			{
				_comboBox.DropDown += this.ComboBox_DropDown;
				_comboBox.Disposed += this.ComboBox_Disposed;
			}
		}

		/// <summary>
		/// The width that shows every item whole: the widest text, plus the vertical scroll bar
		/// when the list holds more items than it shows.
		/// </summary>
		internal int GetListWidth()
		{
			int width = 0;
			foreach (object item in _comboBox.Items)
			{
				width = Math.Max(width, TextRenderer.MeasureText(_comboBox.GetItemText(item), _comboBox.Font).Width);
			}
			if (_comboBox.Items.Count > _comboBox.MaxDropDownItems)
			{
				width += SystemInformation.VerticalScrollBarWidth;
			}
			return Math.Max(width + SystemInformation.BorderSize.Width * 2, _comboBox.Width);
		}

		private void ComboBox_DropDown(object sender, EventArgs e)
		{
			_comboBox.DropDownWidth = GetListWidth();
		}

		private void ComboBox_Disposed(object sender, EventArgs e)
		{
			_comboBox.DropDown -= this.ComboBox_DropDown;
			_comboBox.Disposed -= this.ComboBox_Disposed;
		}
	}
}
