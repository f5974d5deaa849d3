/*
 * Groups a vertical and a horizontal GridLine under a color scheme and an optional host control,
 * and forwards change notifications from both lines through one internal Changed event. The
 * constructor links each line back to this object and subscribes to their Changed events.
 * RefreshScheme recolors both lines from VisualStyle.GetGridLinesColor with those subscriptions
 * removed, then sends one notification. Setting Scheme recolors only when the host control sits on
 * a form, where a host implementing IScheme with its own scheme overrides the assigned one. Clean
 * detaches the handlers and drops the control, and the ShouldSerialize and Reset pairs let the
 * designer persist and restore the scheme and both lines.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using GarteRen.WF.Controls.ComponentModel;
using GarteRen.WF.Controls.ComponentModel.Design;
using GarteRen.WF.Controls.Windows.Forms;

namespace GarteRen.WF.Controls.Drawing
{
    /// <summary>
    /// Represents a grid lines.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(CommonTypeConverter))]
    public class GridLines : CleanerBase
    {
        #region Fields

        /// <summary>
        /// O esquema padrão.
        /// </summary>
        private readonly Schemes _defaultScheme;

        /// <summary>
        /// O controle ao qual está associada.
        /// </summary>
        [NonSerialized()]
        private Control _ctrl;

        /// <summary>
        /// O esquema.
        /// </summary>
        private Schemes _scheme;

        /// <summary>
        /// As linhas da grade verticais.
        /// </summary>
        private GridLine _verticalLines;

        /// <summary>
        /// As linhas da grade horizontais.
        /// </summary>
        private GridLine _horizontalLines;

        #endregion

        #region Events

        /// <summary>
        /// Ocorre quando a grade é alterada.
        /// </summary>
        internal event EventHandler<EventArgs> Changed;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="GridLines"/>.
        /// </summary>
        internal GridLines() : 
            this(null) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="GridLines"/>.
        /// </summary>
        /// <param name="ctrl">O controle.</param>
        internal GridLines(Control ctrl) : 
            this(ctrl, Schemes.Silver) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="GridLines"/>.
        /// </summary>
        /// <param name="ctrl">O controle.</param>
        /// <param name="scheme">O esquema.</param>
        internal GridLines(Control ctrl, Schemes scheme) : 
            this(ctrl, scheme, new GridLine(), new GridLine()) { }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="GridLines"/>.
        /// </summary>
        /// <param name="ctrl">O controle.</param>
        /// <param name="scheme">O esquema.</param>
        /// <param name="verticalLines">As linhas da grade verticais.</param>
        /// <param name="horizontalLines">As linhas da grade horizontais.</param>
        internal GridLines(Control ctrl, Schemes scheme, GridLine verticalLines, GridLine horizontalLines)
        {
            // Both lines are required because the constructor wires into them right away. A null
            // control is allowed and only makes IsForm false, so later scheme changes are stored
            // without recoloring.
            if (verticalLines == null) throw new ArgumentNullException(nameof(verticalLines));
            if (horizontalLines == null) throw new ArgumentNullException(nameof(horizontalLines));

            // The control field is marked NonSerialized, so a deserialized instance has no control
            // and behaves as if it were off a form.
            _ctrl = ctrl;
            // The starting scheme also becomes the default that ShouldSerializeScheme compares
            // against. The shorter constructor chain uses Schemes.Silver.
            _defaultScheme = scheme;
            _scheme = scheme;
            _verticalLines = verticalLines;
            _horizontalLines = horizontalLines;

            // The lines passed in are kept by reference and given a back-reference to this object.
            _verticalLines.GridLines = this;
            _horizontalLines.GridLines = this;

            // Registra as linhas da grade.
            RegisterGridLinesChanged();
        }

        #endregion

        #region Operators

        /// <summary>
        /// Indica se as linhas da grade são iguais entre si.
        /// </summary>
        /// <param name="b1">A primeira linhas da grade.</param>
        /// <param name="b2">A segunda linhas da grade.</param>
        /// <returns><see langword="true"/> se a primeira linhas da grade for igual a segunda linhas da grade;
        /// caso contrário, <see langword="false"/>.</returns>
        public static bool operator ==(GridLines b1, GridLines b2)
        {
            if (object.ReferenceEquals(b1, null))
            {
                if (object.ReferenceEquals(b2, null)) return true;
                return false;
            }
            if (object.ReferenceEquals(b2, null)) return false;
            // Compares the scheme and both lines, using == on each GridLine pair. The host control
            // plays no part, so grids on different controls with equal settings test equal.
            return b1.Scheme == b2.Scheme
                && b1.VerticalLines == b2.VerticalLines
                && b1.HorizontalLines == b2.HorizontalLines;
        }

        /// <summary>
        /// Indica se as linhas da grade são diferentes entre si.
        /// </summary>
        /// <param name="b1">A primeira linhas da grade.</param>
        /// <param name="b2">A segunda linhas da grade.</param>
        /// <returns><see langword="true"/> se as linhas da grade forem diferentes;
        /// caso contrário, <see langword="false"/>.</returns>
        public static bool operator !=(GridLines b1, GridLines b2) =>
            !(b1 == b2);

        #endregion

        #region Methods: Private and Protected

        /// <summary>
        /// Realiza aplicações finais customizadas, como liberar objetos não gerenciados, antes que o objeto
        /// seja reivindicado pela coleta de lixo.
        /// </summary>
        protected override void Clean()
        {
            // Handlers are removed before the control is released, so the lines stop forwarding
            // into this object. After this call IsForm is false.
            UnRegisterGridLinesChanged();
            _ctrl = null;
        }

        /// <summary>
        /// Indica se a propriedade <see cref="GridLines.Scheme"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="GridLines.Scheme"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        private bool ShouldSerializeScheme() => !(_scheme == _defaultScheme);

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="GridLines.Scheme"/>.
        /// </summary>
        private void ResetScheme() =>
            Scheme = _defaultScheme;

        /// <summary>
        /// Indica se a propriedade <see cref="GridLines.VerticalLines"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="GridLines.VerticalLines"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        private bool ShouldSerializeVerticalLines() =>
            _verticalLines.IsChanged();

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="GridLines.VerticalLines"/>.
        /// </summary>
        private void ResetVerticalLines() =>
            _verticalLines.Reset();

        /// <summary>
        /// Indica se a propriedade <see cref="GridLines.HorizontalLines"/> foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a propriedade <see cref="GridLines.HorizontalLines"/> for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        private bool ShouldSerializeHorizontalLines() =>
            _horizontalLines.IsChanged();

        /// <summary>
        /// Restaura os valores originais da propriedade <see cref="GridLines.HorizontalLines"/>.
        /// </summary>
        private void ResetHorizontalLines() =>
            _horizontalLines.Reset();

        /// <summary>
        /// Registra as linhas da grade.
        /// </summary>
        private void RegisterGridLinesChanged()
        {
            // Both lines share the single RaiseChanged handler, so a change in either one is
            // forwarded with whatever sender that line supplied.
            _verticalLines.Changed += new EventHandler<EventArgs>(RaiseChanged);
            _horizontalLines.Changed += new EventHandler<EventArgs>(RaiseChanged);
        }

        /// <summary>
        /// Desregistra as linhas da grade.
        /// </summary>
        private void UnRegisterGridLinesChanged()
        {
            // Removal works with freshly built delegates because delegates compare equal when they
            // wrap the same method on the same instance. Removing a handler that is not subscribed
            // does nothing, so calling this twice is harmless.
            _verticalLines.Changed -= new EventHandler<EventArgs>(RaiseChanged);
            _horizontalLines.Changed -= new EventHandler<EventArgs>(RaiseChanged);
        }

        /// <summary>
        /// Aplica os valores da grade que foi alterada.
        /// </summary>
        private void RaiseChanged(object sender, EventArgs e)
        {
            // An exception thrown by any subscriber is caught and discarded, so it never reaches
            // the setter or refresh that triggered the notification. Subscribers after the failing
            // one in the invocation list are skipped for that call.
            try 
            {
                if (Changed != null) Changed(sender, e);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Atualiza a cor do esquema.
        /// </summary>
        private void RefreshScheme()
        {
            // With Schemes.None the lines keep their own colors, and only the notification at the
            // end is sent.
            if (_scheme != Schemes.None)
            {
                // Unsubscribing first keeps the two color writes from being forwarded one at a
                // time. The owner gets a single notification at the end instead.
                UnRegisterGridLinesChanged();

                // Both directions get the same color, looked up from the current scheme with
                // Color.Empty as the second argument.
                _verticalLines.Color = VisualStyle.GetGridLinesColor(_scheme,
                    Color.Empty);
                _horizontalLines.Color = VisualStyle.GetGridLinesColor(_scheme,
                    Color.Empty);

                RegisterGridLinesChanged();
            }
            // Raised even when the scheme is None, so every refresh produces exactly one
            // notification from this object.
            RaiseChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Indica se a grade da linha foi alterada.
        /// </summary>
        /// <returns><see langword="true"/> se a linha for alterada;
        /// caso contrário, <see langword="false"/>.</returns>
        internal bool IsChanged() =>
            ShouldSerializeScheme() || ShouldSerializeVerticalLines() || ShouldSerializeHorizontalLines();

        /// <summary>
        /// Restaura os valores originais da grade da linha.
        /// </summary>
        internal void Reset()
        {
            // ResetScheme goes through the Scheme setter, so on a form it may recolor both lines
            // and raise Changed. Order matters because the line resets run after any such refresh,
            // so whatever they restore is what remains.
            ResetScheme();
            ResetVerticalLines();
            ResetHorizontalLines();
        }

        /// <summary>
        /// Indica se a grade da linha é igual a outra grade da linha.
        /// </summary>
        /// <param name="other">Um objeto que será comparado com a grade dab linha.</param>
        /// <returns><see langword="true"/> se a grade da linha for igual ao objeto;
        /// caso contrário, <see langword="false"/>.</returns>
        public override bool Equals(object other) =>
            other is GridLines && (GridLines)other == this;

        /// <summary>
        /// Converte a grade da linha em uma string equivalente.
        /// </summary>
        /// <returns>Uma string que representa o nome e o valor do objeto.</returns>
        public override string ToString()
        {
            // Only the scheme appears in the text, and neither line's settings are included.
            EnumConverter schemesConverter = new EnumConverter(typeof(Schemes));
            return string.Format("[Scheme={0}]",
                schemesConverter.ConvertToString(Scheme));
        }

        /// <summary>
        /// Retorna o código hash para a linha base.
        /// </summary>
        /// <returns>Um código hash de 32 bits</returns>
        public override int GetHashCode() =>
            WindowsFormsUtils.RotateLeft((int)Scheme, 4) ^ VerticalLines.GetHashCode() ^ HorizontalLines.GetHashCode();

        #endregion

        #region Properties

        /// <summary>
        /// Obtém um valor que indica se o controle está em uma janela.
        /// </summary>
        internal bool IsForm => _ctrl != null && _ctrl.FindForm() != null;

        /// <summary>
        /// Obtém ou define o esquema.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_GridLines_Scheme_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Schemes Scheme
        {
            get { return _scheme; }
            set
            {
                // Assigning the current scheme is a no-op, with no refresh and no event.
                if (_scheme != value)
                {
                    // The value is stored first, so off a form the new scheme is kept even though
                    // nothing is recolored and no Changed is raised.
                    _scheme = value;
                    if (IsForm)
                    {
                        // A host implementing IScheme whose scheme is anything but None overrides
                        // the assignment. For example, if the host's Scheme is Silver, setting
                        // None stores Silver and recolors the lines from it. A host on None, or
                        // one that does not implement IScheme, leaves the assigned value in place.
                        IScheme scheme = _ctrl as IScheme;
                        if (scheme != null)
                        {
                            if (scheme.Scheme != Schemes.None)
                                _scheme = scheme.Scheme;
                        }
                        // Runs for every accepted change while on a form. It recolors unless the
                        // final scheme is None, and it always raises Changed.
                        RefreshScheme();
                    }
                }
            }
        }

        /// <summary>
        /// Obtém as linhas da grade verticais.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_GridLines_VerticalLines_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridLine VerticalLines => _verticalLines;

        /// <summary>
        /// Obtém as linhas da grade horizontais.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_GridLines_HorizontalLines_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridLine HorizontalLines => _horizontalLines;

        #endregion
    }
}
