using System;
using System.ComponentModel;

namespace GarteRen.WF.Controls.ComponentModel
{
    /// <summary>
    /// The look of an inner element of a control (for instance a label), as its owner may change
    /// it: the settings are passed on to the element.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(CommonTypeConverter))]
    public class ElementVisualStyle
    {
        [NonSerialized]
        private readonly IElementVisualStyle _element;

        internal ElementVisualStyle(IElementVisualStyle element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            _element = element;
        }

        /// <summary>
        /// Gets or sets whether the element is shown.
        /// </summary>
        [Description("Gets or sets whether the element is shown.")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool Visible
        {
            get { return _element.Visible; }
            set { _element.Visible = value; }
        }

        public override string ToString()
        {
            return string.Format("[Visible={0}]", Visible);
        }
    }
}
