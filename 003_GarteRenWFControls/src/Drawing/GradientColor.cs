/*
 * Holds a three-stop gradient setting (begin, middle and end colours, two offsets, a
 * LinearGradientMode and a double-gradient flag) together with a fixed copy of the values it was
 * built with. Every constructor leads to the seven-argument one, which records the defaults and
 * then assigns the live values through the property setters. A setter stores a value only when it
 * differs and passes its check, then raises the internal Changed event. The private
 * ShouldSerialize/Reset pairs compare live values with the defaults one property at a time, and
 * IsChanged and Reset do the same for all seven. Equality, hashing and ToString use only the seven
 * live values and ignore the defaults.
 */
using GarteRen.WF.Controls.ComponentModel.Design.Serialization;
using GarteRen.WF.Controls.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace GarteRen.WF.Controls.Drawing
{
    /// <summary>
    /// Presented to the designer through CommonTypeConverter. Every constructor is internal, so
    /// only this assembly can create instances, and owners learn of edits through Changed.
    /// </summary>
    [TypeConverterAttribute(typeof(GarteRen.WF.Controls.ComponentModel.CommonTypeConverter))]
    public class GradientColor
    {
        /// <summary>
        /// Raised by RaiseChanged after a stored value changes. The event is internal, so only this
        /// assembly can subscribe, and a handler's exception never reaches the code that set the
        /// property.
        /// </summary>
        internal event EventHandler<EventArgs> Changed;

        /// <summary>
        /// Captured once by the main constructor and never written again, not even by ChangeScheme.
        /// The ShouldSerialize methods compare against these and the Reset methods copy them back.
        /// </summary>
        private Color _defaultBeginColor;
        private Color _defaultMiddleColor;
        private Color _defaultEndColor;
        private int _defaultBeginOffset;
        private int _defaultEndOffset;
        private LinearGradientMode _defaultFillDirection;
        private bool _defaultDoubleGradient;

        /// <summary>
        /// Live values read by the properties and by equality, hashing and ToString. ChangeScheme
        /// is the only code that writes the colour fields without going through a setter.
        /// </summary>
        private Color _beginColor;
        private Color _middleColor;
        private Color _endColor;
        private int _beginOffset;
        private int _endOffset;
        private LinearGradientMode _fillDirection;
        private bool _doubleGradient;

        /// <summary>
        /// With no arguments, the Silver scheme is used.
        /// </summary>
        internal GradientColor() : this(Schemes.Silver) { }

        /// <summary>
        /// Uses the ToolStripGradientBegin, Middle and End colours of the scheme's table, calling
        /// GetProfessionalColorTable once for each colour.
        /// </summary>
        internal GradientColor(Schemes scheme) : this(VisualStyle.GetProfessionalColorTable(scheme).ToolStripGradientBegin,
            VisualStyle.GetProfessionalColorTable(scheme).ToolStripGradientMiddle,
            VisualStyle.GetProfessionalColorTable(scheme).ToolStripGradientEnd)
        {
        }

        /// <summary>
        /// Supplies the fixed defaults: an offset of 12 at each end, vertical fill and double
        /// gradient on.
        /// </summary>
        internal GradientColor(Color beginColor, Color middleColor, Color endColor)
            : this(beginColor, middleColor, endColor, 12, 12, LinearGradientMode.Vertical, true)
        {
        }

        /// <summary>
        /// No handler can be attached while the constructor runs, so assigning through the setters
        /// raises nothing here. A value equal to the field's initial state, such as 0 for an offset
        /// or Color.Empty, fails the setter's inequality test and is not written, but the field
        /// already holds that value.
        /// </summary>
        internal GradientColor(Color beginColor, Color middleColor, Color endColor,
            int beginOffset, int endOffset, LinearGradientMode fillDirection,
            bool doubleGradient)
        {
            _defaultBeginColor = beginColor;
            _defaultMiddleColor = middleColor;
            _defaultEndColor = endColor;
            _defaultBeginOffset = beginOffset;
            _defaultEndOffset = endOffset;
            _defaultFillDirection = fillDirection;
            _defaultDoubleGradient = doubleGradient;

            // And reset our values to their new default values.
            BeginColor = beginColor;
            MiddleColor = middleColor;
            EndColor = endColor;
            BeginOffset = beginOffset;
            EndOffset = endOffset;
            FillDirection = fillDirection;
            DoubleGradient = doubleGradient;

        }

        /// <summary>
        /// These attributes are shared by all seven properties: the description comes from a
        /// resource key, the property grid repaints when the value changes, and the designer writes
        /// the value out when ShouldSerializeBeginColor allows it.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_Drawing_GradientColor_BeginColor_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color BeginColor
        {
            get
            {
                return _beginColor;
            }
            set
            {
                // Only a real change is stored and announced. Color equality compares more than
                // the ARGB value, so Color.Red and Color.FromArgb(255, 0, 0) count as different,
                // and switching between them raises Changed.
                if (_beginColor != value)
                {
                    _beginColor = value;
                    RaiseChanged();
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_Drawing_GradientColor_MiddleColor_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color MiddleColor
        {
            get
            {
                return _middleColor;
            }
            set
            {
                if (_middleColor != value)
                {
                    _middleColor = value;
                    RaiseChanged();
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_Drawing_GradientColor_EndColor_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color EndColor
        {
            get
            {
                return _endColor;
            }
            set
            {
                if (_endColor != value)
                {
                    _endColor = value;
                    RaiseChanged();
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_Drawing_GradientColor_BeginOffset_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int BeginOffset
        {
            get
            {
                return _beginOffset;
            }
            set
            {
                // Negative values are ignored without an error: setting -1 keeps the old offset
                // and raises nothing, while 0 is accepted.
                if ((_beginOffset != value) && (value > -1))
                {
                    _beginOffset = value;
                    RaiseChanged();
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_Drawing_GradientColor_EndOffset_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int EndOffset
        {
            get
            {
                return _endOffset;
            }
            set
            {
                if ((_endOffset != value) && (value > -1))
                {
                    _endOffset = value;
                    RaiseChanged();
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_Drawing_GradientColor_FillDirection_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public LinearGradientMode FillDirection
        {
            get
            {
                return _fillDirection;
            }
            set
            {
                // Enum.IsDefined rejects numbers that are not a named LinearGradientMode, for
                // example (LinearGradientMode)7, and the current direction is kept.
                if ((_fillDirection != value) &&
                    Enum.IsDefined(typeof(LinearGradientMode), value))
                {
                    _fillDirection = value;
                    RaiseChanged();
                }
            }
        }

        [SRDescription("GarteRen_WF_Controls_Drawing_GradientColor_DoubleGradient_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool DoubleGradient
        {
            get
            {
                return _doubleGradient;
            }
            set
            {
                if (_doubleGradient != value)
                {
                    _doubleGradient = value;
                    RaiseChanged();
                }
            }
        }

        /// <summary>
        /// Compares the seven live properties and ignores the defaults. Two instances built from
        /// different schemes but edited to the same values therefore compare equal.
        /// </summary>
        public static bool operator ==(GradientColor b1, GradientColor b2)
        {
            // The casts to object force a reference test against null. Comparing GradientColor
            // operands with == here would call this operator again and recurse.
            if ((object)b1 == null)
            {
                return ((object)b2 == null);
            }
            // b1 is not null, so make sure
            // the other one isn't
            if ((object)b2 == null)
            {
                return false;
            }

            return ((b1.BeginColor == b2.BeginColor) &&
                    (b1.MiddleColor == b2.MiddleColor) &&
                    (b1.EndColor == b2.EndColor) &&
                    (b1.BeginOffset == b2.BeginOffset) &&
                    (b1.EndOffset == b2.EndOffset) &&
                    (b1.FillDirection == b2.FillDirection) &&
                    (b1.DoubleGradient == b2.DoubleGradient));
        }

        /// <summary>
        /// Defined through == so that the null rules are the same for both operators.
        /// </summary>
        public static bool operator !=(GradientColor b1, GradientColor b2)
        {
            return (!(b1 == b2));
        }

        #region Shouldserialize methods

        /// <summary>
        /// The designer finds each ShouldSerializeX and ResetX pair by name through reflection.
        /// They can stay private, but their names must match the property names exactly.
        /// </summary>
        private bool ShouldSerializeBeginColor()
        {
            return (_beginColor != _defaultBeginColor);
        }

        /// <summary>
        /// Goes through the setter, so Changed fires only if the value actually differed from the
        /// default.
        /// </summary>
        private void ResetBeginColor()
        {
            BeginColor = _defaultBeginColor;
        }

        private bool ShouldSerializeMiddleColor()
        {
            return (_middleColor != _defaultMiddleColor);
        }

        private void ResetMiddleColor()
        {
            MiddleColor = _defaultMiddleColor;
        }

        private bool ShouldSerializeEndColor()
        {
            return (_endColor != _defaultEndColor);
        }

        private void ResetEndColor()
        {
            EndColor = _defaultEndColor;
        }

        private bool ShouldSerializeBeginOffset()
        {
            return (_beginOffset != _defaultBeginOffset);
        }

        private void ResetBeginOffset()
        {
            BeginOffset = _defaultBeginOffset;
        }

        private bool ShouldSerializeEndOffset()
        {
            return (_endOffset != _defaultEndOffset);
        }

        private void ResetEndOffset()
        {
            EndOffset = _defaultEndOffset;
        }

        private bool ShouldSerializeFillDirection()
        {
            return (_fillDirection != _defaultFillDirection);
        }

        private void ResetFillDirection()
        {
            FillDirection = _defaultFillDirection;
        }

        private bool ShouldSerializeDoubleGradient()
        {
            return (_doubleGradient != _defaultDoubleGradient);
        }

        private void ResetDoubleGradient()
        {
            DoubleGradient = _defaultDoubleGradient;
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Called only after a value was stored. Any exception from a handler is swallowed. A
        /// multicast delegate stops at the first handler that throws, so subscribers after it in
        /// the list are not notified of that change.
        /// </summary>
        private void RaiseChanged()
        {
            try
            {
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// True when any live value differs from its default. Evaluation stops at the first
        /// difference found.
        /// </summary>
        internal bool IsChanged()
        {
            return ShouldSerializeBeginColor() ||
                   ShouldSerializeMiddleColor() ||
                   ShouldSerializeEndColor() ||
                   ShouldSerializeBeginOffset() ||
                   ShouldSerializeEndOffset() ||
                   ShouldSerializeFillDirection() ||
                   ShouldSerializeDoubleGradient();
        }

        /// <summary>
        /// Each step goes through a setter, so one Reset can raise Changed up to seven times, once
        /// for each value that differed. It raises nothing if all values already matched their
        /// defaults.
        /// </summary>
        internal void Reset()
        {
            ResetBeginColor();
            ResetMiddleColor();
            ResetEndColor();
            ResetBeginOffset();
            ResetEndOffset();
            ResetFillDirection();
            ResetDoubleGradient();
        }

        /// <summary>
        /// Replaces the three colours with the ToolStripGradient colours of another scheme's table.
        /// The fields are written directly, so Changed fires exactly once even when nothing
        /// changed. The defaults stay as the constructor set them, so afterwards IsChanged reports
        /// the new colours as edits and Reset restores the original scheme's colours. Offsets,
        /// direction and the double flag are left as they are.
        /// </summary>
        internal void ChangeScheme(Schemes scheme)
        {
            ProfessionalColorTable colorTable = VisualStyle.GetProfessionalColorTable(scheme);
            _beginColor = colorTable.ToolStripGradientBegin;
            _middleColor = colorTable.ToolStripGradientMiddle;
            _endColor = colorTable.ToolStripGradientEnd;
            RaiseChanged();
        }

        #endregion

        #region Common overrides
        /// <summary>
        /// Only another GradientColor can match. The cast lets == compare the values, and a null
        /// argument fails the type test and returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is GradientColor && (GradientColor)other == this);
        }

        /// <summary>
        /// Each value is formatted by its TypeDescriptor converter, giving text of the form
        /// [BeginColor=...],[MiddleColor=...] with all seven values in property order.
        /// </summary>
        public override string ToString()
        {
            TypeConverter colorConverter = TypeDescriptor.GetConverter(typeof(Color));
            TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));
            EnumConverter linearGradientModetConverter = new EnumConverter(typeof(LinearGradientMode));
            TypeConverter boolConverter = TypeDescriptor.GetConverter(typeof(bool));

            return String.Format("[BeginColor={0}],[MiddleColor={1}],[EndColor={2}],[BeginOffset={3}],[EndOffset={4}],[FillDirection={5}],[DoubleGradient={6}]",
                                colorConverter.ConvertToString(BeginColor),
                                colorConverter.ConvertToString(MiddleColor),
                                colorConverter.ConvertToString(EndColor),
                                intConverter.ConvertToString(BeginOffset),
                                intConverter.ConvertToString(EndOffset),
                                linearGradientModetConverter.ConvertToString(FillDirection),
                                boolConverter.ConvertToString(DoubleGradient));
        }

        /// <summary>
        /// Combines the same seven values that == compares, so equal instances produce the same
        /// hash. All seven are settable, so the hash changes whenever a property does.
        /// </summary>
        public override int GetHashCode()
        {
            return ((int)FillDirection)
                       ^ WindowsFormsUtils.RotateLeft(BeginColor.ToArgb(), 4)
                       ^ WindowsFormsUtils.RotateLeft(MiddleColor.ToArgb(), 8)
                       ^ WindowsFormsUtils.RotateLeft(EndColor.ToArgb(), 16)
                       ^ WindowsFormsUtils.RotateLeft(BeginOffset, 32)
                       ^ WindowsFormsUtils.RotateLeft(EndOffset, 64)
                       ^ DoubleGradient.GetHashCode();
        }
        #endregion
    }
}
