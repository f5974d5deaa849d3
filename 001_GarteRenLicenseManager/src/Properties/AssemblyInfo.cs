using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("GarteRen License Manager")]
[assembly: AssemblyDescription("Accounts, subscriptions, licenses, orders and downloads of the GarteRen customers.")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("GarteRen")]
[assembly: AssemblyProduct("GarteRen License Manager")]
[assembly: AssemblyCopyright("Copyright © GarteRen")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.
[assembly: ComVisible(false)]

// The texts of Properties/Resources.resx are Polish; other cultures come from satellite assemblies.
[assembly: NeutralResourcesLanguage("pl-PL")]

[assembly: InternalsVisibleTo("GarteRen.Tests")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
