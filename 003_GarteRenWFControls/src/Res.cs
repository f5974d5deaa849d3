using System.Data;
using System.Globalization;
using System.Resources;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Reads texts of the framework's System.Data resources, e.g. its data set messages.
    /// </summary>
    internal static class Res
    {
        private static ResourceManager _resources;

        private static ResourceManager Resources
        {
            get
            {
                if (_resources == null)
                    _resources = new ResourceManager("System.Data", typeof(DataSet).Assembly);
                return _resources;
            }
        }

        /// <summary>
        /// The text of name in the current UI culture; the name itself when System.Data has none.
        /// </summary>
        internal static string GetString(string name)
        {
            try
            {
                return Resources.GetString(name, CultureInfo.CurrentUICulture) ?? name;
            }
            catch (MissingManifestResourceException)
            {
                return name;
            }
        }
    }
}
