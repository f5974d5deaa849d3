/*
 * Extends the basic line with corner radius, inflate size, offset and visibility for the inner
 * line of a border, each tracked against a per-instance default like the inherited style, color
 * and thickness. All constructor overloads chain into the seven-argument one, filling gaps with
 * VisualStyle.COLOR_WHITE, BorderFirstLine.START_CORNER_RADIUS, INFLATE (-1, -1), OFFSET
 * (Point.Empty) and visible true. The overridden color setter reads the internal Border property,
 * so Border must be assigned before a differing color is set. On a form with a scheme active, that
 * setter forces the color back to its default. IsChanged, Reset, equality, hashing and ToString
 * extend the base versions to cover the four extra properties.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;
using GarteRen.WF.Controls.ComponentModel;

namespace GarteRen.WF.Controls.Drawing
{
    /// <summary>
    /// Represents the second line of a border.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(CommonTypeConverter))]
    public sealed class BorderSecondLine : LineBase
    {
        #region Fields

        /// <summary>
        /// O tamanho inicial da linha.
        /// </summary>
        private static readonly Size INFLATE = new Size(-1, -1);

        /// <summary>
        /// A posição inicial da linha.
        /// </summary>
        private static readonly Point OFFSET = Point.Empty;

        /// <summary>
        /// O tamanho da linha padrão.
        /// </summary>
        private readonly Size _defaultInflate = Size.Empty;

        /// <summary>
        /// O raio dos cantos padrão da linha.
        /// </summary>
        private readonly CornerRadius _defaultCornerRadius;

        /// <summary>
        /// A posição da linha padrão.
        /// </summary>
        private readonly Point _defaultOffset = Point.Empty;

        /// <summary>
        /// O valor que indica se a linha padrão será visível ou não.
        /// </summary>
        private readonly bool _defaultVisible = true;

        /// <summary>
        /// O tamanho da linha.
        /// </summary>
        private Size _inflate = Size.Empty;

        /// <summary>
        /// O raio dos cantos da linha.
        /// </summary>
        private CornerRadius _cornerRadius;

        /// <summary>
        /// A posição da linha.
        /// </summary>
        private Point _offset = Point.Empty;

        /// <summary>
        /// O valor que indica se a linha será visível ou não.
        /// </summary>
        private bool _visible = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        internal BorderSecondLine() : 
            this(START_LINE_STYLE) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="style">Um dos valores da enumeração <see cref="DashStyle"/>.</param>
        internal BorderSecondLine(DashStyle style) : 
            this(style, VisualStyle.COLOR_WHITE) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="color">A cor da linha.</param>
        internal BorderSecondLine(Color color) : 
            this(START_LINE_STYLE, color) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="width">A espessura da linha.</param>
        internal BorderSecondLine(int width) : 
            this(START_LINE_STYLE, VisualStyle.COLOR_WHITE, width) { }
        
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="cornerRadius">O raio dos cantos da linha.</param>
        internal BorderSecondLine(CornerRadius cornerRadius) : 
            this(START_LINE_STYLE, VisualStyle.COLOR_WHITE, START_THICKNESS, cornerRadius) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="inflate">O tamanho da linha.</param>
        internal BorderSecondLine(Size inflate) : 
            this(START_LINE_STYLE, VisualStyle.COLOR_WHITE, START_THICKNESS, BorderFirstLine.START_CORNER_RADIUS, inflate) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        internal BorderSecondLine(Point offset) : 
            this(START_LINE_STYLE, VisualStyle.COLOR_WHITE, START_THICKNESS, BorderFirstLine.START_CORNER_RADIUS, INFLATE, offset) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="visible">Indica se a linha é visível.</param>
        internal BorderSecondLine(bool visible) : 
            this(START_LINE_STYLE, VisualStyle.COLOR_WHITE, START_THICKNESS, BorderFirstLine.START_CORNER_RADIUS, INFLATE, OFFSET, visible) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="style">Um dos valores da enumeração <see cref="DashStyle"/>.</param>
        /// <param name="color">A cor da linha.</param>
        internal BorderSecondLine(DashStyle style, Color color) : 
            this(style, color, START_THICKNESS) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="style">Um dos valores da enumeração <see cref="DashStyle"/>.</param>
        /// <param name="color">A cor da linha.</param>
        /// <param name="width">A espessura da linha.</param>
        internal BorderSecondLine(DashStyle style, Color color, int width) : 
            this(style, color, width, BorderFirstLine.START_CORNER_RADIUS) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="style">Um dos valores da enumeração <see cref="DashStyle"/>.</param>
        /// <param name="color">A cor da linha.</param>
        /// <param name="width">A espessura da linha.</param>
        /// <param name="cornerRadius">O raio dos cantos da linha.</param>
        internal BorderSecondLine(DashStyle style, Color color, int width, CornerRadius cornerRadius) : 
            this(style, color, width, cornerRadius, INFLATE) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="style">Um dos valores da enumeração <see cref="DashStyle"/>.</param>
        /// <param name="color">A cor da linha.</param>
        /// <param name="width">A espessura da linha.</param>
        /// <param name="cornerRadius">O raio dos cantos da linha.</param>
        /// <param name="inflate">O tamanho da linha.</param>
        internal BorderSecondLine(DashStyle style, Color color, int width, 
            CornerRadius cornerRadius, Size inflate) : 
            this(style, color, width, cornerRadius, inflate, OFFSET) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        internal BorderSecondLine(DashStyle style, Color color, int width, 
            CornerRadius cornerRadius, Size inflate, Point offset) : 
            this(style, color, width, cornerRadius, inflate, offset, true) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BorderSecondLine"/>.
        /// </summary>
        /// <param name="style">Um dos valores da enumeração <see cref="DashStyle"/>.</param>
        /// <param name="color">A cor da linha.</param>
        /// <param name="width">A espessura da linha.</param>
        /// <param name="cornerRadius">O raio dos cantos da linha.</param>
        /// <param name="inflate">O tamanho da linha.</param>
        /// <param name="offset">A posição da linha.</param>
        /// <param name="visible">Indica se a linha é visível.</param>
        internal BorderSecondLine(DashStyle style, Color color, int width, 
            CornerRadius cornerRadius, Size inflate, Point offset, bool visible) : 
            base(style, color, width)
        {
            // The base constructor has already stored style, color and thickness, so this body
            // records only the four border-specific values and replaces the field initializers. As
            // in the base class, no Changed event is raised. For example, a line built with new
            // Size(2, 2) as its inflate reports Inflate as unchanged while it stays 2 by 2, and as
            // changed once it is set to anything else.
            _defaultCornerRadius = cornerRadius;
            _defaultInflate = inflate;
            // The offset default is OFFSET (Point.Empty) unless the caller supplies one through
            // the Point or the six- or seven-argument overloads.
            _defaultOffset = offset;
            // Every overload passes true for visibility except the one taking a bool, so that
            // overload is the only way to build a line whose default state is hidden.
            _defaultVisible = visible;

            // Current values start equal to the defaults, so IsChanged starts out false.
            _cornerRadius = cornerRadius;
            _inflate = inflate;
            _offset = offset;
            _visible = visible;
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
        public static bool operator ==(BorderSecondLine line1, BorderSecondLine line2)
        {
            // Same null rules as the base operator: two nulls are equal, and exactly one null is
            // unequal.
            if (object.ReferenceEquals(line1, null))
            {
                if (object.ReferenceEquals(line2, null)) return true;
                return false;
            }
            if (object.ReferenceEquals(line2, null)) return false;
            // All seven properties must match. This overload applies only when both operands are
            // statically typed as BorderSecondLine. Compared as LineBase, two lines that differ
            // only in corner radius, inflate, offset or visibility test equal. Equals below casts
            // to BorderSecondLine, so it always uses this full comparison.
            return line1.Style == line2.Style
                && line1.Color == line2.Color
                && line1.Thickness == line2.Thickness
                && line1.CornerRadius == line2.CornerRadius
                && line1.Inflate == line2.Inflate
                && line1.Offset == line2.Offset
                && line1.Visible == line2.Visible;
        }

        /// <summary>
        /// Indica se a linha é diferente de outra linha.
        /// </summary>
        /// <param name="line1">A primeira linha.</param>
        /// <param name="line2">A segunda linha.</param>
        /// <returns><see langword="true"/> se a primeira linha for diferente da segunda linha;
        /// caso contrário, <see langword="false"/>.</returns>
        public static bool operator !=(BorderSecondLine line1, BorderSecondLine line2) =>
            !(line1 == line2);

        #endregion

        #region Methods: Private and Protected

        /// <summary>
        /// Indica se a propriedade <see cref="BorderSecondLine.CornerRadius"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="BorderSecondLine.CornerRadius"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        private bool ShouldSerializeCornerRadius() => !(CornerRadius == _defaultCornerRadius);

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="BorderSecondLine.CornerRadius"/>.
        /// </summary>
        private void ResetCornerRadius() =>
            CornerRadius = _defaultCornerRadius;

        /// <summary>
        /// Indica se a propriedade <see cref="BorderSecondLine.Inflate"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="BorderSecondLine.Inflate"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        private bool ShouldSerializeInflate() => !(_inflate == _defaultInflate);

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="BorderSecondLine.Inflate"/>.
        /// </summary>
        private void ResetInflate() =>
            Inflate = _defaultInflate;

        /// <summary>
        /// Indica se a propriedade <see cref="BorderSecondLine.Offset"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="BorderSecondLine.Offset"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        private bool ShouldSerializeOffset() => !(_offset == _defaultOffset);

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="BorderSecondLine.Offset"/>.
        /// </summary>
        private void ResetOffset() =>
            Offset = _defaultOffset;

        /// <summary>
        /// Indica se a propriedade <see cref="BorderSecondLine.Visible"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="BorderSecondLine.Visible"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        private bool ShouldSerializeVisible() => !(_visible == _defaultVisible);

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="BorderSecondLine.Visible"/>.
        /// </summary>
        private void ResetVisible() =>
            Visible = _defaultVisible;

        /// <summary>
        /// Indica se a linha foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a linha for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        internal override bool IsChanged() =>
            base.IsChanged() || ShouldSerializeInflate() ||
            ShouldSerializeOffset() || ShouldSerializeVisible() ||
            ShouldSerializeCornerRadius();

        /// <summary>
        /// Restaura os valores originais da linha.
        /// </summary>
        internal override void Reset()
        {
            // base.Reset restores style, color and thickness first. Its ResetColor goes through
            // the overridden Color setter, which reads Border whenever the current color differs
            // from the default. The four resets that follow each go through their setters and
            // raise Changed only if that value differed from its default.
            base.Reset();
            ResetInflate();
            ResetOffset();
            ResetVisible();
            ResetCornerRadius();
        }

        #endregion

        #region Methods: Public

        /// <summary>
        /// Indica se a linha é igual a outra linha.
        /// </summary>
        /// <param name="other">Um object que será comparado.</param>
        /// <returns><see langword="true"/> se a linha for igual ao objeto;
        /// caso contrário, <see langword="false"/>.</returns>
        public override bool Equals(object other) =>
            other is BorderSecondLine && (BorderSecondLine)other == this;

        /// <summary>
        /// Converte a linha em uma string equivalente.
        /// </summary>
        /// <returns>Uma string que representa o nome e o valor do objeto.</returns>
        public override string ToString()
        {
            // Appends the four border values to the base text. Each goes through its type
            // converter except CornerRadius, which uses its own ToString. With a comma list
            // separator, a default-constructed line ends with [Inflate=-1, -1],[Offset=0,
            // 0],[Visible=True].
            TypeConverter sizeConverter = TypeDescriptor.GetConverter(typeof(Size));
            TypeConverter pointConverter = TypeDescriptor.GetConverter(typeof(Point));
            TypeConverter boolConverter = TypeDescriptor.GetConverter(typeof(bool));
            return string.Format("{0},[CornerRadius={1}],[Inflate={2}],[Offset={3}],[Visible={4}]",
            base.ToString(), CornerRadius.ToString(), 
            sizeConverter.ConvertToString(Inflate),
            pointConverter.ConvertToString(Offset),
            boolConverter.ConvertToString(Visible));
        }

        /// <summary>
        /// Retorna o código hash para a linha.
        /// </summary>
        /// <returns>Um código hash de 32 bits</returns>
        public override int GetHashCode() =>
            base.GetHashCode() ^ CornerRadius.GetHashCode() ^
            Inflate.GetHashCode() ^ Offset.GetHashCode() ^
            Visible.GetHashCode();

        #endregion

        #region Properties

        /// <summary>
        /// Obtém a borda na qual esta linha pertence.
        /// </summary>
        internal Border Border { get; set; }

        /// <summary>
        /// Obtém um valor que indica se a esquema está ligado ao formulário.
        /// </summary>
        internal bool IsSchemeColor => Color.Equals(VisualStyle.COLOR_WHITE);

        /// <summary>
        /// Obtém ou define a cor da linha.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_LineBase_Color_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Color Color
        {
            // Reads straight through to the base value, which the base ShouldSerializeColor and
            // IsChanged also use.
            get { return base.Color; }
            set
            {
                // Reassigning a color equal to the current one does nothing, on or off a form.
                if (base.Color != value)
                {
                    // Border.IsForm chooses the path, so Border has to be set before any differing
                    // color reaches this point.
                    if (Border.IsForm)
                    {
                        // While the border's scheme is anything but Schemes.None, the requested
                        // color is discarded and the constructor's default color is written
                        // instead. For example, any color assigned under an active scheme ends as
                        // the default, and Changed is raised only if the line was not already on
                        // the default.
                        if (Border.Scheme != Schemes.None)
                        {
                            base.Color = _defaultColor;
                        }
                        else
                        {
                            // With no scheme the value is taken as given, and because it goes
                            // through the base setter, Changed is raised.
                            base.Color = value;
                        }
                    }
                    else
                    {
                        // Off a form the base field is written directly, bypassing the base
                        // setter, and a change is raised.
                        _color = value;
                        RaiseChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Obtém ou define o raio dos cantos da linha.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_BorderSecondLine_CornerRadius_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CornerRadius CornerRadius
        {
            get { return _cornerRadius; }
            set
            {
                // CornerRadius's own inequality operator decides whether this is a change, so an
                // equal value raises nothing.
                if (_cornerRadius != value)
                {
                    _cornerRadius = value;
                    RaiseChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Obtém ou define o tamanho da linha.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_BorderSecondLine_Inflate_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Size Inflate
        {
            get { return _inflate; }
            set
            {
                // Size equality compares width and height, so the same dimensions are a no-op. Any
                // other Size, including negative values like the INFLATE default, is stored
                // without range checks and raises Changed.
                if (_inflate != value)
                {
                    _inflate = value;
                    RaiseChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Obtém ou define a posição da linha.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_BorderSecondLine_Offset_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Point Offset
        {
            get { return _offset; }
            set
            {
                // Point equality compares X and Y. Any differing offset, including a negative one,
                // is stored and raises Changed.
                if (_offset != value)
                {
                    _offset = value;
                    RaiseChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Obtém ou define um valor que indica se a linha é visível.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_BorderSecondLine_Visible_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Visible
        {
            get { return _visible; }
            set
            {
                // Only the flag changes here. A hidden line keeps all its other values, and
                // toggling the flag raises Changed each time.
                if (_visible != value)
                {
                    _visible = value;
                    RaiseChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion
    }
}
