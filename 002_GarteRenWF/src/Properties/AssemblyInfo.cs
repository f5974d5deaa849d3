using System.Resources;
using System.Runtime.CompilerServices;

// The texts of Properties/Resources.resx are English (en-GB), the culture ResourcesLanguage
// attaches them to.
[assembly: NeutralResourcesLanguage("en-GB")]
[assembly: InternalsVisibleTo("GarteRen.Tests")]
