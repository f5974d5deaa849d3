/*
 * Namespaces that files of the library import although none of their types is used there; they
 * are declared so that those using directives resolve.
 */
namespace GarteRen.Types { }
namespace GarteRen.Diagnostics { }
namespace GarteRen.WF.Controls.ComponentModel.Design.Serialization { }
namespace GarteRen.WF.Controls.Dialogs { }
namespace GarteRen.WF.Controls.Event.Data.SqlErrorHandling.Designer { }
namespace GarteRen.WF.Controls.Globalization { }
namespace GarteRen.WF.Controls.Localization.Interfaces.SqlConnectionDialog { }
namespace GarteRen.WF.Controls.Runtime.InteropServices.ComTypes { }
namespace GarteRen.WF.Controls.SMO.Base { }
namespace GarteRen.WF.Controls.Windows.Forms { }
