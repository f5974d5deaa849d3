using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
    public class VisualStyle
    {
        internal static readonly Color COLOR_TRANSPARENT = Color.Transparent;
        internal static readonly Color COLOR_BLACK = Color.Black;
        internal static readonly Color COLOR_WHITE = Color.White;
        internal static readonly Color COLOR_SILVER = Color.Silver;

        internal static readonly Color SYSTEM_COLORS_WINDOW = Color.FromArgb(255, 255, 255);
        internal static readonly Color SYSTEM_COLORS_CONTROL = Color.FromArgb(240, 240, 240);

        internal static readonly Color BORDER_COLOR_BLUE = Color.FromArgb(126, 180, 234);
        internal static readonly Color BORDER_COLOR_GOLD = Color.FromArgb(160, 160, 160);
        internal static readonly Color BORDER_COLOR_OLIVE = Color.OliveDrab;
        internal static readonly Color BORDER_COLOR_SILVER = Color.Silver;

        internal static readonly Color BACK_COLOR_BLUE = Color.FromArgb(190, 220, 255);
        internal static readonly Color BACK_COLOR_GOLD = Color.FromArgb(239, 235, 222);
        internal static readonly Color BACK_COLOR_OLIVE = Color.FromArgb(232, 232, 200);
        internal static readonly Color BACK_COLOR_SILVER = Color.FromArgb(240, 240, 240);

        internal static readonly Color SPLITTER_COLOR_BLUE = Color.FromArgb(17, 88, 196);
        internal static readonly Color SPLITTER_COLOR_GOLD = Color.FromArgb(160, 160, 160);
        internal static readonly Color SPLITTER_COLOR_OLIVE = Color.OliveDrab;
        internal static readonly Color SPLITTER_COLOR_SILVER = Color.Gray;

        internal static readonly Color TEXT_BOX_COLOR_BLUE = Color.FromArgb(199, 218, 255);
        internal static readonly Color TEXT_BOX_COLOR_GOLD = Color.FromArgb(222, 216, 203);
        internal static readonly Color TEXT_BOX_COLOR_OLIVE = Color.FromArgb(214, 214, 184);
        internal static readonly Color TEXT_BOX_COLOR_SILVER = Color.FromArgb(227, 227, 227);

        internal static readonly Color LABEL_COLOR_BLUE = Color.FromArgb(199, 218, 255);
        internal static readonly Color LABEL_COLOR_GOLD = Color.FromArgb(222, 216, 203);
        internal static readonly Color LABEL_COLOR_OLIVE = Color.FromArgb(214, 214, 184);
        internal static readonly Color LABEL_COLOR_SILVER = Color.FromArgb(227, 227, 227);

        internal static readonly Color GRID_LINES_COLOR_BLUE = Color.FromArgb(138, 172, 196);
        internal static readonly Color GRID_LINES_COLOR_GOLD = Color.FromArgb(160, 160, 160);
        internal static readonly Color GRID_LINES_COLOR_OLIVE = Color.OliveDrab;
        internal static readonly Color GRID_LINES_COLOR_SILVER = Color.Silver;



        /// <summary>
        /// <see cref="Dictionary{TKey,TValue}"/> dan <see cref="Schemes"/> ile kullanılan <see cref="ToolStripProfessionalRenderer"/>
        /// renklerini barındırır. 
        /// </summary>
        private static readonly Dictionary<Schemes, ToolStripProfessionalRenderer> _colorsTables = new Dictionary<Schemes, ToolStripProfessionalRenderer>();

        static VisualStyle()
        {
            _colorsTables.Add(Schemes.Undefined, new ToolStripProfessionalRenderer());
            _colorsTables.Add(Schemes.Blue, new ToolStripProfessionalRenderer(new Drawing.BlueColorTable()));
            _colorsTables.Add(Schemes.Gold, new ToolStripProfessionalRenderer(new Drawing.GoldColorTable()));
            _colorsTables.Add(Schemes.Olive, new ToolStripProfessionalRenderer(new Drawing.OliveColorTable()));
            _colorsTables.Add(Schemes.Silver, new ToolStripProfessionalRenderer(new Drawing.SilverColorTable()));
        }


        internal static void SetExtendedControlBackColor(Control control, Schemes scheme)
        {
            if (control is TableLayoutPanelFresh)
                control.BackColor = GetTableLayoutPanelColor(scheme, control.BackColor);
            else if (control is LabelFresh)
                control.BackColor = GetLabelColor(scheme, control.BackColor);
            else
                throw new NotSupportedException();
        }

        internal static bool IsSchemeColorForm(Color color)
        {
            return IsSchemeColorBackColor(color);
        }

        internal static bool IsSchemeColorBorder(Color color)
        {
            return color.Equals(BORDER_COLOR_BLUE) || color.Equals(BORDER_COLOR_GOLD) || color.Equals(BORDER_COLOR_OLIVE) || color.Equals(BORDER_COLOR_SILVER);
        }

        internal static bool IsSchemeColorBackColor(Color color)
        {
            return color.Equals(BACK_COLOR_BLUE) || color.Equals(BACK_COLOR_GOLD) || color.Equals(BACK_COLOR_OLIVE) || color.Equals(BACK_COLOR_SILVER);
        }

        internal static bool IsSchemeColorSplitter(Color color)
        {
            return color.Equals(SPLITTER_COLOR_BLUE) || color.Equals(SPLITTER_COLOR_GOLD) || color.Equals(SPLITTER_COLOR_OLIVE) || color.Equals(SPLITTER_COLOR_SILVER);
        }

        internal static bool IsSchemeColorTextBox(Color color)
        {
            return color.Equals(TEXT_BOX_COLOR_BLUE) || color.Equals(TEXT_BOX_COLOR_GOLD) || color.Equals(TEXT_BOX_COLOR_OLIVE) || color.Equals(TEXT_BOX_COLOR_SILVER);
        }

        internal static bool IsSchemeColorLabel(Color color)
        {
            return IsSchemeColorTextBox(color);
        }




        internal static ProfessionalColorTable GetProfessionalColorTable(Schemes scheme)
        {
            return _colorsTables[scheme].ColorTable;
        }

        public static Schemes GetSchemaFromToolStripRenderer(ToolStripRenderer toolStripRenderer)
        {
            if (toolStripRenderer is ToolStripProfessionalRenderer && _colorsTables.ContainsValue(toolStripRenderer as ToolStripProfessionalRenderer))
                foreach (KeyValuePair<Schemes, ToolStripProfessionalRenderer> de in _colorsTables)
                    if (toolStripRenderer.Equals(de.Value))
                        return de.Key;

            return Schemes.Undefined;
        }

        public static void SetRenderer(ToolStrip toolStrip, Schemes scheme)
        {
            ToolStripRenderer toolStripRenderer = _colorsTables[scheme];
            if (!toolStrip.Renderer.Equals(toolStripRenderer))
                toolStrip.Renderer = toolStripRenderer;
        }

        public static void SetRenderer(StatusStrip statusStrip, Schemes scheme)
        {
            ToolStripRenderer toolStripRenderer = _colorsTables[scheme];
            if (!statusStrip.Renderer.Equals(toolStripRenderer))
                statusStrip.Renderer = toolStripRenderer;
        }

        public static ToolStripRenderer GetRenderer(Schemes scheme)
        {
            return _colorsTables[scheme];
        }

        /// <summary>
        /// <paramref name="scheme"/> ile belirlenen şemaya uygun <see cref="Form"/> rengini döndürür. 
        /// </summary>
        /// <param name="scheme">Döndürülecek rengin belirleneceği şemayı işaret eder.</param>
        /// <param name="defaultColor"><paramref name="scheme"/> olarak <see cref="Schemes.Undefined"/> değeri verilmesi durumunda öntanımlı olarak kullanılacak renk değeri</param>
        /// <returns><paramref name="scheme"/> kriterlerine göre renk değerini döndürür.</returns>
        public static Color GetFormColor(Schemes scheme, Color defaultColor)
        {
            return GetBackColor(scheme, defaultColor);
        }

        /// <summary>
        /// <paramref name="scheme"/> ile belirlenen şemaya uygun <see cref="TableLayoutPanelFresh"/> rengini döndürür. 
        /// </summary>
        /// <param name="scheme">Döndürülecek rengin belirleneceği şemayı işaret eder.</param>
        /// <param name="defaultColor"><paramref name="scheme"/> olarak <see cref="Schemes.Undefined"/> değeri verilmesi durumunda öntanımlı olarak kullanılacak renk değeri</param>
        /// <returns><paramref name="scheme"/> kriterlerine göre renk değerini döndürür.</returns>
        public static Color GetTableLayoutPanelColor(Schemes scheme, Color defaultColor)
        {
            return GetBackColor(scheme, defaultColor);
        }

        /// <summary>
        /// <paramref name="scheme"/> ile belirlenen şemaya uygun <see cref="Panel"/> rengini döndürür. 
        /// </summary>
        /// <param name="scheme">Döndürülecek rengin belirleneceği şemayı işaret eder.</param>
        /// <param name="defaultColor"><paramref name="scheme"/> olarak <see cref="Schemes.Undefined"/> değeri verilmesi durumunda öntanımlı olarak kullanılacak renk değeri</param>
        /// <returns><paramref name="scheme"/> kriterlerine göre renk değerini döndürür.</returns>
        public static Color GetPanelColor(Schemes scheme, Color defaultColor)
        {
            return GetBackColor(scheme, defaultColor);
        }

        /// <summary>
        /// <paramref name="scheme"/> ile belirlenen şemaya uygun olan <see cref="Splitter"/> rengini döndürür. 
        /// </summary>
        /// <param name="scheme"><see cref="Schemes"/></param>
        /// <param name="defaultColor"><paramref name="scheme"/> olarak <see cref="Schemes.Undefined"/> değeri verilmesi durumunda öntanımlı olarak kullanılacak renk değeri</param>
        /// <returns><see cref="Color"/></returns>
        public static Color GetSplitterColor(Schemes scheme, Color defaultColor)
        {
            switch (scheme)
            {
                case Schemes.Undefined: return defaultColor == Color.Empty ? SYSTEM_COLORS_CONTROL : defaultColor;
                case Schemes.Blue: return SPLITTER_COLOR_BLUE;
                case Schemes.Gold: return SPLITTER_COLOR_GOLD;
                case Schemes.Olive: return SPLITTER_COLOR_OLIVE;
                case Schemes.Silver: return SPLITTER_COLOR_SILVER;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// <paramref name="scheme"/> ile belirlenen şemaya uygun olan <see cref="TextBox"/> rengini döndürür. 
        /// </summary>
        /// <param name="scheme"><see cref="Schemes"/></param>
        /// <param name="defaultColor"><paramref name="scheme"/> olarak <see cref="Schemes.Undefined"/> değeri verilmesi durumunda öntanımlı olarak kullanılacak renk değeri</param>
        /// <returns><see cref="Color"/></returns>
        public static Color GetTextBoxColor(Schemes scheme, Color defaultColor)
        {
            switch (scheme)
            {
                case Schemes.Undefined: return defaultColor == Color.Empty ? SYSTEM_COLORS_WINDOW : defaultColor;
                case Schemes.Blue: return TEXT_BOX_COLOR_BLUE;
                case Schemes.Gold: return TEXT_BOX_COLOR_GOLD;
                case Schemes.Olive: return TEXT_BOX_COLOR_OLIVE;
                case Schemes.Silver: return TEXT_BOX_COLOR_SILVER;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// <paramref name="scheme"/> ile belirlenen şemaya uygun olan <see cref="LabelFresh"/> rengini döndürür. 
        /// </summary>
        /// <param name="scheme"><see cref="Schemes"/></param>
        /// <param name="defaultColor"><paramref name="scheme"/> olarak <see cref="Schemes.Undefined"/> değeri verilmesi durumunda öntanımlı olarak kullanılacak renk değeri</param>
        /// <returns><see cref="Color"/></returns>
        public static Color GetLabelColor(Schemes scheme, Color defaultColor)
        {
            switch (scheme)
            {
                case Schemes.Undefined: return defaultColor == Color.Empty ? SYSTEM_COLORS_WINDOW : defaultColor;
                case Schemes.Blue: return LABEL_COLOR_BLUE;
                case Schemes.Gold: return LABEL_COLOR_GOLD;
                case Schemes.Olive: return LABEL_COLOR_OLIVE;
                case Schemes.Silver: return LABEL_COLOR_SILVER;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// <paramref name="scheme"/> ile belirlenen şemaya uygun olan <see cref="Control"/> arkaplan rengini döndürür. 
        /// </summary>
        /// <param name="scheme"><see cref="Schemes"/></param>
        /// <param name="defaultColor"><paramref name="scheme"/> olarak <see cref="Schemes.Undefined"/> değeri verilmesi durumunda öntanımlı olarak kullanılacak renk değeri</param>
        /// <returns><see cref="Color"/></returns>
        public static Color GetBackColor(Schemes scheme, Color defaultColor)
        {
            switch (scheme)
            {
                case Schemes.Undefined: return defaultColor == Color.Empty ? SYSTEM_COLORS_CONTROL : defaultColor;
                case Schemes.Blue: return BACK_COLOR_BLUE;
                case Schemes.Gold: return BACK_COLOR_GOLD;
                case Schemes.Olive: return BACK_COLOR_OLIVE;
                case Schemes.Silver: return BACK_COLOR_SILVER;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// <paramref name="scheme"/> ile belirlenen şemaya uygun olan <see cref="Control"/> kenarlık rengini döndürür. 
        /// </summary>
        /// <param name="scheme"><see cref="Schemes"/></param>
        /// <param name="defaultColor"><paramref name="scheme"/> olarak <see cref="Schemes.Undefined"/> değeri verilmesi durumunda öntanımlı olarak kullanılacak renk değeri</param>
        /// <returns><see cref="Color"/></returns>
        public static Color GetBorderColor(Schemes scheme, Color defaultColor)
        {
            switch (scheme)
            {
                case Schemes.Undefined: return defaultColor == Color.Empty ? SYSTEM_COLORS_CONTROL : defaultColor;
                case Schemes.Blue: return BORDER_COLOR_BLUE;
                case Schemes.Gold: return BORDER_COLOR_GOLD;
                case Schemes.Olive: return BORDER_COLOR_OLIVE;
                case Schemes.Silver: return BORDER_COLOR_SILVER;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// <paramref name="scheme"/> ile belirlenen şemaya uygun olan <see cref="DataGridViewFresh"/> çizgi rengini döndürür. 
        /// </summary>
        /// <param name="scheme"><see cref="Schemes"/></param>
        /// <param name="defaultColor"><paramref name="scheme"/> olarak <see cref="Schemes.Undefined"/> değeri verilmesi durumunda öntanımlı olarak kullanılacak renk değeri</param>
        /// <returns><see cref="Color"/></returns>
        public static Color GetGridLinesColor(Schemes scheme, Color defaultColor)
        {
            switch (scheme)
            {
                case Schemes.Undefined: return defaultColor == Color.Empty ? SYSTEM_COLORS_CONTROL : defaultColor;
                case Schemes.Blue: return GRID_LINES_COLOR_BLUE;
                case Schemes.Gold: return GRID_LINES_COLOR_GOLD;
                case Schemes.Olive: return GRID_LINES_COLOR_OLIVE;
                case Schemes.Silver: return GRID_LINES_COLOR_SILVER;
                default: throw new NotImplementedException();
            }
        }
    }
}
