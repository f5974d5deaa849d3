/*
 * Supplies the design-time drop-down editor for BorderSides values. A single BorderSidesEditorUI
 * control is created with the editor and shown through the Windows Forms editor service on each
 * edit. It reads the chosen value back afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using GarteRen.WF.Controls.Drawing;

namespace GarteRen.WF.Controls.Design.BorderEdgesEditor
{
    public class BorderSidesEditor : UITypeEditor
    {
        /// <summary>
        /// Created once per editor and reused by every EditValue call, so settings from an earlier
        /// edit remain on it.
        /// </summary>
        private BorderSidesEditorUI _borderSidesEditorUI = new BorderSidesEditorUI();

        public BorderSidesEditor()
        { }

        /// <summary>
        /// Returns value unchanged when there is no provider or editor service. Otherwise it shows
        /// the drop-down and returns whatever the control holds once it closes.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider != null)
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (editorService != null)
                {
                    Border border = context.Instance as Border;
                    // Inner-side options are shown only when the edited object is a Border that
                    // allows middle lines.
                    if (border != null)
                        _borderSidesEditorUI.VisibleInnerSitesOptions = border.CanUseMiddleLines;
                    _borderSidesEditorUI.Value = (BorderSides)value;
                    editorService.DropDownControl(_borderSidesEditorUI);
                    value = _borderSidesEditorUI.Value;
                }
            }

            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
    }
}
