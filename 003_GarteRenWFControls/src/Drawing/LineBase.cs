/*
 * Holds a line's dash style, color and thickness together with the values it was built with, so
 * the Windows Forms designer can tell which properties differ from their defaults and put them
 * back. Every constructor overload funnels into the three-argument one, which copies its arguments
 * into both the default and the current fields. Each property setter ignores rejected or unchanged
 * values and otherwise raises the internal Changed event. The ShouldSerialize and Reset method
 * pairs, which the designer finds through their naming pattern, compare against the defaults or
 * copy them back. IsChanged and Reset bundle those pairs for owning objects.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using GarteRen.WF.Controls.Windows.Forms;

namespace GarteRen.WF.Controls.Drawing
{
    /// <summary>
    /// Represents a line.
    /// </summary>
    [Serializable()]
    public class LineBase
    {
        #region Fields

        /// <summary>
        /// O estilo da linha inicial.
        /// </summary>
        protected static readonly DashStyle START_LINE_STYLE = DashStyle.Solid;

        /// <summary>
        /// A espessura inicial da linha.
        /// </summary>
        protected static readonly int START_THICKNESS = 1;

        /// <summary>
        /// O estilo da linha padrão.
        /// </summary>
        private readonly DashStyle _defaultStyle;

        /// <summary>
        /// A cor da linha padrão.
        /// </summary>
        internal readonly Color _defaultColor;

        /// <summary>
        /// A espessura da linha padrão.
        /// </summary>
        private readonly int _defaultThickness;

        /// <summary>
        /// O estilo da linha.
        /// </summary>
        private DashStyle _style;

        /// <summary>
        /// A cor da linha.
        /// </summary>
        internal Color _color;

        /// <summary>
        /// A espessura da linha.
        /// </summary>
        private int _thickness;

        #endregion

        #region Events

        /// <summary>
        /// Ocorre quando a linha é alterada.
        /// </summary>
        internal event EventHandler<EventArgs> Changed;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="LineBase"/>.
        /// </summary>
        internal LineBase() : 
            this(START_LINE_STYLE) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="LineBase"/>.
        /// </summary>
        /// <param name="style">Um dos valores da enumeração <see cref="DashStyle"/>.</param>
        internal LineBase(DashStyle style) : 
            this(style, VisualStyle.COLOR_BLACK) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="LineBase"/>.
        /// </summary>
        /// <param name="color">A cor da linha.</param>
        internal LineBase(Color color) : 
            this(START_LINE_STYLE, color) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="LineBase"/>.
        /// </summary>
        /// <param name="style">Um dos valores da enumeração <see cref="DashStyle"/>.</param>
        /// <param name="color">A cor da linha.</param>
        internal LineBase(DashStyle style, Color color) : 
            this(style, color, START_THICKNESS) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="LineBase"/>.
        /// </summary>
        /// <param name="style">Um dos valores da enumeração <see cref="DashStyle"/>.</param>
        /// <param name="color">A cor da linha.</param>
        /// <param name="thickness">A espessura da linha.</param>
        internal LineBase(DashStyle style, Color color, int thickness)
        {
            // The defaults are readonly and set only here, so they stay fixed as the baseline that
            // ShouldSerialize and Reset use for the lifetime of the instance. The fields are
            // written directly, so construction raises no Changed event.
            _defaultStyle = style;
            _defaultColor = color;
            _defaultThickness = thickness;
            
            // Current values start equal to the defaults, so a freshly built line reports
            // IsChanged as false.
            _style = style;
            _color = color;
            _thickness = thickness;
        }

        #endregion

        #region Operators

        /// <summary>
        /// Indica se a linha é igual a outra linha.
        /// </summary>
        /// <param name="line1">A primeira linha.</param>
        /// <param name="line2">A segunda linha.</param>
        /// <returns><see langword="true"/> se a primeira linha for igual a segunda linha;
        /// caso contrário, <see langword="false"/>.</returns>
        public static bool operator ==(LineBase line1, LineBase line2)
        {
            // Two null references count as equal and a null against a non-null counts as unequal,
            // so the property reads below never touch null.
            if (object.ReferenceEquals(line1, null))
            {
                if (object.ReferenceEquals(line2, null)) return true;
                return false;
            }
            if (object.ReferenceEquals(line2, null)) return false;
            // Compares by value, not identity. C# picks operators by the operands' static types,
            // so this version runs whenever an operand is typed as LineBase, even if both objects
            // are derived lines with more properties. Color uses Color equality, which also checks
            // whether a color is named, while ShouldSerializeColor compares only ARGB values.
            return line1.Style == line2.Style
                && line1.Color == line2.Color
                && line1.Thickness == line2.Thickness;
        }

        /// <summary>
        /// Indica se a linha é diferente de outra linha.
        /// </summary>
        /// <param name="line1">A primeira linha.</param>
        /// <param name="line2">A segunda linha.</param>
        /// <returns><see langword="true"/> se a primeira linha for diferente da segunda linha;
        /// caso contrário, <see langword="false"/>.</returns>
        public static bool operator !=(LineBase line1, LineBase line2) =>
            !(line1 == line2);

        #endregion

        #region Methods: Public and Internal

        /// <summary>
        /// Inidica se a linha é igual a outra linha.
        /// </summary>
        /// <param name="other">Um object que será comparado.</param>
        /// <returns><see langword="true"/> se a linha for igual ao objeto;
        /// caso contrário, <see langword="false"/>.</returns>
        public override bool Equals(object other) =>
            other is LineBase && (LineBase)other == this;

        /// <summary>
        /// Converte a linha em uma string equivalente.
        /// </summary>
        /// <returns>Uma string que representa o nome e o valor do objeto.</returns>
        public override string ToString()
        {
            // Each value goes through its type converter, so the text matches the formatting the
            // property grid uses. For example, a dotted line of thickness 2 gives
            // [Style=Dot],[Color=...],[Thickness=2], with the color converter's text in the
            // middle.
            EnumConverter lineStyleConverter = new EnumConverter(typeof(DashStyle));
            TypeConverter colorConverter = TypeDescriptor.GetConverter(typeof(Color));
            TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));
            return string.Format("[Style={0}],[Color={1}],[Thickness={2}]",
                lineStyleConverter.ConvertToString(Style),
                colorConverter.ConvertToString(Color),
                intConverter.ConvertToString(Thickness));
        }

        /// <summary>
        /// Retorna o código hash para a linha base.
        /// </summary>
        /// <returns>Um código hash de 32 bits</returns>
        public override int GetHashCode() =>
            (int)Style ^ WindowsFormsUtils.RotateLeft(Color.ToArgb(), 8) ^ WindowsFormsUtils.RotateLeft(Thickness, 16);

        #endregion

        #region Methods: Private and Protected

        /// <summary>
        /// Indica se a propriedade <see cref="LineBase.Style"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="LineBase.Style"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        private bool ShouldSerializeStyle() => !(_style == _defaultStyle);

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="LineBase.Style"/>.
        /// </summary>
        private void ResetStyle() =>
            Style = _defaultStyle;

        /// <summary>
        /// Indica se a propriedade <see cref="LineBase.Color"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="LineBase.Color"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        protected virtual bool ShouldSerializeColor() =>
            !(_color.ToArgb() == _defaultColor.ToArgb());

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="LineBase.Color"/>.
        /// </summary>
        protected virtual void ResetColor() => Color = _defaultColor;

        /// <summary>
        /// Indica se a propriedade <see cref="LineBase.Thickness"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="LineBase.Thickness"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        private bool ShouldSerializeThickness() => !(_thickness == _defaultThickness);

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="LineBase.Thickness"/>.
        /// </summary>
        private void ResetThickness() =>
            Thickness = _defaultThickness;

        /// <summary>
        /// Dispara o evento <see cref="Changed"/>.
        /// </summary>
        protected void RaiseChanged(object sender, EventArgs e)
        {
            // Every shown caller passes this line as the sender. With no subscribers the
            // notification is dropped.
            if (Changed != null) Changed(sender, e);
        }

        /// <summary>
        /// Indica se a linha foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a linha for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        internal virtual bool IsChanged() => 
            ShouldSerializeStyle() || ShouldSerializeColor() || ShouldSerializeThickness();

        /// <summary>
        /// Restaura os valores originais da linha.
        /// </summary>
        internal virtual void Reset()
        {
            // Each reset goes through its property setter, so every property that differs from its
            // default raises Changed once, up to three events. ResetColor is virtual and goes
            // through the Color setter, which a derived class may have overridden.
            ResetStyle();
            ResetColor();
            ResetThickness();
        }

        #endregion

        #region Properties: Public

        /// <summary>
        /// Obtém ou define o estilo da linha.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_LineBase_Style_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DashStyle Style
        {
            get { return _style; }
            set
            {
                // DashStyle.Custom is ignored without error and the previous style stays, since
                // this class has no dash pattern field to go with it.
                if (value == DashStyle.Custom) return;
                // Writing the current value again raises no event, so notifications happen only on
                // real changes.
                if (_style != value)
                {
                    _style = value;
                    RaiseChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Obtém ou define a cor da linha.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_LineBase_Color_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual Color Color
        {
            get { return _color; }
            set
            {
                // Color's != operator compares name and state as well as ARGB. Assigning a named
                // color in place of an unnamed one with the same ARGB therefore still counts as a
                // change and raises Changed.
                if (_color != value)
                {
                    _color = value;
                    RaiseChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Obtém ou define a espessura da linha.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_LineBase_Thickness_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Thickness
        {
            get { return _thickness; }
            set
            {
                // Negative thicknesses are ignored without error, while zero and every positive
                // value are accepted. For example, -1 leaves the thickness as it was, and 0 is
                // stored and raises Changed if the old thickness was not 0.
                if (value <= -1) return;
                if (_thickness != value)
                {
                    _thickness = value;
                    RaiseChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion
    }
}
