using System.Resources;

// The texts of Properties/Resources.resx are English (en-GB), the culture ResourcesLanguage
// attaches them to.
[assembly: NeutralResourcesLanguage("en-GB")]
