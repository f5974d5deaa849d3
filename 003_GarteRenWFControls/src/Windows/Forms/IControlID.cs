using System;

namespace GarteRen.WF.Controls.Windows.Forms
{
    /// <summary>
    /// A control of the library with its instance identifier and its kind.
    /// </summary>
    internal interface IControlID
    {
        Guid ID { get; }
        ControlTypes Type { get; }
    }
}
