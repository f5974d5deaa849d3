using System;
using System.ComponentModel;

namespace GarteRen.WF.Controls {
    /// <summary>
    /// A design-time description read from the library's SR resources by its key; a key without
    /// a text is shown as it is.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class SRDescriptionAttribute : DescriptionAttribute {
        private bool _replaced;

        internal SRDescriptionAttribute(string description)
            : base(description) {
        }

        public override string Description {
            get {
                if (!_replaced) {
                    _replaced = true;
                    DescriptionValue = SR.GetString(base.Description) ?? base.Description;
                }
                return base.Description;
            }
        }
    }
}
