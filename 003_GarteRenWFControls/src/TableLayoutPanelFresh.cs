using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarteRen.WF.Controls.Drawing;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
	/// <summary>
	/// Reprezentuje kontrolkę TableLayoutPanel do tworzenia i wizualizacji zmian.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	internal sealed class TableLayoutPanelFresh : TableLayoutPanel, IControlID, IScheme, IElementVisualStyle
	{
		#region Constants
		private const Schemes DEFAULT_SCHEME = Schemes.Silver;
		private const Boolean DEFAULT_DOUBLE_BUFFERED = true;
		private static readonly Font DEFAULT_FONT = new Font("Microsoft Sans Serif", 9f);
		#endregion

		#region Fields
		private Border _border;
		private Control _parentWithScheme;

		private Boolean _refreshAppearance;
		private Boolean _searchedParentWithScheme;
		private Schemes _scheme = DEFAULT_SCHEME;
		#endregion

		#region Methods
		/// <summary>
		/// Inicjalizuje nową instancję kontrolki.
		/// </summary>
		public TableLayoutPanelFresh()
		{
			ID = Guid.NewGuid();

			DoubleBuffered = DEFAULT_DOUBLE_BUFFERED;
			BackColor = VisualStyle.BACK_COLOR_SILVER;
			Font = (Font)DEFAULT_FONT.Clone();

			_border = new Border(this, false);
		}

		#region Private
		private Boolean IsForm { get { return FindForm() != null; } }

		private void RefreshAppearance()
		{
			try
			{
				if (IsForm && !_refreshAppearance)
				{
					_refreshAppearance = true;

					VisualStyle.SetExtendedControlBackColor(this, Scheme);

					if (Scheme != Schemes.None)
					{
						Border.Scheme = Scheme;
					}

					_refreshAppearance = false;
				}
			}
			catch
			{
				_refreshAppearance = false;
			}
		}
		private Control GetParentWithScheme()
		{
			if (!_searchedParentWithScheme)
			{
				_searchedParentWithScheme = true;
				ControlEx.TryGetParentWithInterface<IScheme>(this, out _parentWithScheme);
			}
			return _parentWithScheme;
		}

		private void OnCaptureAdditionToForm(Object sender, EventArgs e)
		{
			UserControlBase.CaptureAdditionToForm(sender, OnCaptureAdditionToForm, RefreshAppearance, IsForm);
		}

		// Scheme
		private Boolean ShouldSerializeScheme() { return Scheme != Schemes.Silver; }
		private void ResetScheme() { Scheme = Schemes.Silver; }

		// BackColor
		private Boolean ShouldSerializeBackColor() { return BackColor != VisualStyle.BACK_COLOR_SILVER; }
		public override void ResetBackColor() { BackColor = VisualStyle.BACK_COLOR_SILVER; }

		// Font
		private Boolean ShouldSerializeFont() { return !Font.Equals(DEFAULT_FONT); }
		public override void ResetFont() { Font = (Font)DEFAULT_FONT.Clone(); }

		// DoubleBuffered
		private Boolean ShouldSerializeDoubleBuffered() { return DoubleBuffered != DEFAULT_DOUBLE_BUFFERED; }
		private void ResetDoubleBuffered() { DoubleBuffered = DEFAULT_DOUBLE_BUFFERED; }

		// Border
		private Boolean ShouldSerializeBorder() { return _border.IsChanged(); }
		private void ResetBorder() { _border.Reset(); }
		#endregion

		#region Override
		/// <summary>
		/// Wywołuje zdarzenie CreateControl kontrolki.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			if (Parent != null && !IsDisposed)
			{
				LicenseValidator.Instance().Validate(this, DesignMode);
			}
		}

		/// <summary>
		/// Wywołuje zdarzenie ParentChanged kontrolki.
		/// </summary>
		/// <param name="e"> Obiekt EventArgs przesyłający dane o zdarzeniu do procedury obsługi zdarzeń. </param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			OnCaptureAdditionToForm(this, e);
		}
		/// <summary>
		/// Wywołuje zdarzenie HandleDestroyed kontrolki.
		/// </summary>
		/// <param name="e"> Obiekt EventArgs przesyłający dane o zdarzeniu do procedury obsługi zdarzeń. </param>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);

			if (_border != null)
			{
				_border.Dispose();
				_parentWithScheme = null;
				_searchedParentWithScheme = false;
			}
		}
		#endregion

		#region Internal
		/// <summary>
		/// Zastępuje standardowe obramowanie kontrolki.
		/// </summary>
		/// <param name="border"> Obiekt obramowania nowej instancji. </param>
		internal void OverrideBorder(Border border)
		{
			if (_border != null)
			{
				_border.Dispose();
				_border = null;
			}

			_border = border;
		}
		#endregion
		#endregion

		#region Properties
		/// <summary>
		/// Pobiera lub ustawia styl obramowania kontrolki użytkownika.
		/// </summary>
		[Description("Pobiera lub ustawia styl obramowania kontrolki użytkownika."), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new BorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set
			{
				if (base.BorderStyle != value)
				{
					base.BorderStyle = value;
				}
			}
		}
		/// <summary>
		/// Pobiera wartość wskazującą czy System.ComponentModel.Component jest obecnie w trybie projektowy.
		/// </summary>
		[Description("Pobiera wartość wskazującą czy System.ComponentModel.Component jest obecnie w trybie projektowy."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Boolean DesignMode { get { return Application.ExecutablePath.EndsWith("devenv.exe"); } }

		/// <summary>
		/// Pobiera wartość, która określa identyfikator kontrolki.
		/// </summary>
		[Description("Pobiera wartość, która określa identyfikator kontrolki."), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Guid ID { get; private set; }
		/// <summary>
		/// Pobiera wartość, która określa typ kontrolki.
		/// </summary>
		[Description("Pobiera wartość, która określa typ kontrolki."), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ControlTypes Type { get { return ControlTypes.TableLayoutPanelFresh; } }
		/// <summary>
		/// Pobiera lub ustawia schemat stylu kontrolki.
		/// </summary>
		[Description("Pobiera lub ustawia schemat stylu kontrolki."), Category("TableLayoutPanelFresh"), RefreshProperties(RefreshProperties.Repaint)]
		public Schemes Scheme
		{
			get { return _scheme; }
			set
			{
				_scheme = value;
				// IsForm jest pomocne przy projektowaniu
				if (IsForm)
				{
					var scheme = GetParentWithScheme() as IScheme;
					if (scheme != null && scheme.Scheme != Schemes.None)
					{
						_scheme = scheme.Scheme;
					}

					RefreshAppearance();
				}
			}
		}

		/// <summary>
		/// Pobiera lub ustawia kolor tła dla kontrolki.
		/// </summary>
		[Description("Pobiera lub ustawia kolor tła dla kontrolki."), Category("Appearance"), RefreshProperties(RefreshProperties.Repaint)]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				if (base.BackColor != value)
				{
					base.BackColor = value;

					if (IsForm)
					{
						RefreshAppearance();
					}
				}
			}
		}
		/// <summary>
		/// Pobiera lub ustawia wartość wskazującą, czy ta kontrolka powinna przerysować powierzchnię stosując wtórny bufor do zmniejszania lub zapobiegania migotania.
		/// </summary>
		[Description("Pobiera lub ustawia wartość wskazującą, czy ta kontrolka powinna przerysować powierzchnię stosując wtórny bufor do zmniejszania lub zapobiegania migotania."), Category("Behavior"), RefreshProperties(RefreshProperties.Repaint)]
		public new Boolean DoubleBuffered
		{
			get { return base.DoubleBuffered; }
			set
			{
				if (base.DoubleBuffered != value)
				{
					base.DoubleBuffered = value;
				}
			}
		}
		/// <summary>
		/// Pobiera lub ustawia czcionkę dla tekstu wyświetlanego przez kontrolkę.
		/// </summary>
		[Description("Pobiera lub ustawia czcionkę dla tekstu wyświetlanego przez kontrolkę."), Category("Appearance"), RefreshProperties(RefreshProperties.Repaint)]
		public override Font Font
		{
			get { return base.Font; }
			set
			{
				// Jeżeli zmiana czcionki
				if (base.Font != value)
				{
					// Pobiera rozmiar kontrolki
					Rectangle bounds = Bounds;

					// Jeżeli czcionka jest pusta
					if (value == null)
					{
						// Ustawia domyślną czcionkę
						base.Font = (Font)DEFAULT_FONT.Clone();
					}
					else
					{
						// Ustawia czcionkę
						base.Font = value;
					}

					// Przywraca rozmiar kontrolki
					Bounds = bounds;
				}
			}
		}

		/// <summary>
		/// Pobiera styl obramowania kontrolki. Zastępuje oryginalną właściwość BorderStyle.
		/// </summary>
		[Description("Pobiera styl obramowania kontrolki. Zastępuje oryginalną właściwość BorderStyle."), Category("Appearance"), RefreshProperties(RefreshProperties.Repaint), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Border Border { get { return _border; } }
		#endregion

		bool IElementVisualStyle.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}
	}
}
