/*
 * Serves localized message texts from the assembly's Resources and chooses between exactly two
 * cultures: pl-PL when the culture captured at type initialization has LCID 1045, en-GB for any
 * other. A single instance, created lazily by GetLoader, holds the ResourceManager. On
 * construction it attaches an en-GB resource through ResourceManagerEx and checks that resource's
 * Language entry. Callers pass one of the key fields below to the internal GetString overloads,
 * optionally with format arguments.
 */
using System;
using System.Resources;
using System.Globalization;
using GarteRen.WF.Properties;
using GarteRen.WF.Controls.Globalization;

namespace GarteRen.WF.Globalization
{
    /// <summary>
    /// Odpowiada za zwracanie treści dla poszczególnych języków z plików zasobów.
    /// </summary>
    internal sealed class ResourcesLanguage
    {
        // prywatne atrybuty klasy
        private ResourceManager _resources = null;

        // zewnętrzne atrybuty klasy
        private static CultureInfo _cultureInfo = CultureInfo.CurrentCulture;
        /// <summary>
        /// The pl-PL and en-GB culture objects are built once at type initialization and shared by
        /// every lookup.
        /// </summary>
        private static CultureInfo _cultureInfoPlPl = new CultureInfo("pl-PL");
        private static CultureInfo _cultureInfoEnGb = new CultureInfo("en-GB");
        /// <summary>
        /// Stays null until the first GetString call creates the instance through GetLoader.
        /// </summary>
        private static ResourcesLanguage _loader = null;
        
        // metody klasy
        internal ResourcesLanguage()
        {
            // Every later lookup reads this ResourceManager, so whatever the constructor attaches
            // to it is what GetString sees.
            this._resources = Resources.ResourceManager;
            String s = "";
            // Chooses the resource name to attach under en-GB. When the neutral culture reported
            // by ResourceManagerEx.GetNeutralResourceCulture is en-GB, the base name is used;
            // otherwise the upper-cased culture name is appended.
            if (_cultureInfoEnGb.Name == ResourceManagerEx.GetNeutralResourceCulture(this._resources).Name)
            {
                // Example: with a full type name N this gives N.resources.
                s = String.Format("{0}.resources", typeof(Resources).FullName);
            }
            else
            {
                // Example: with a full type name N this gives NEN-GB.resources, with no separator
                // between N and the culture name.
                s = String.Format("{0}{1}.resources", typeof(Resources).FullName, _cultureInfoEnGb.Name.ToUpper());
            }
            // dołączenie pliku językowego
            ResourceManagerEx.AttachResource(this._resources, s, _cultureInfoEnGb);
            // Reads the Language entry for en-GB and compares it with en-GB, ignoring case. On a
            // mismatch, entries for both en and en-GB are removed and the same resource is
            // attached again.
            if (ResourceManagerEx.GetString<String>(this._resources,
                () => Resources.Language, _cultureInfoEnGb).ToLower() !=
                _cultureInfoEnGb.Name.ToLower())
            {
                ResourceManagerEx.RemoveResources(this._resources, new String[]
                    { _cultureInfoEnGb.TwoLetterISOLanguageName, _cultureInfoEnGb.Name });
                ResourceManagerEx.AttachResource(this._resources, s, _cultureInfoEnGb);
            }
        }

        /// <summary>
        /// Creates the instance on first use and returns that same instance on every later call.
        /// </summary>
        private static ResourcesLanguage GetLoader()
        {
            if (_loader == null) _loader = new ResourcesLanguage();
            return _loader;
        }

        /// <summary>
        /// Looks the key up in the chosen culture without formatting, so any braces in the stored
        /// text stay as written.
        /// </summary>
        private static String GetString(CultureInfo culture, String name)
        {
            ResourcesLanguage resourcesLanguage = GetLoader();
            if (resourcesLanguage == null) return null;
            return resourcesLanguage._resources.GetString(name, culture);
        }

        /// <summary>
        /// Formatting happens only when at least one argument is given, and it uses the current
        /// culture rather than the lookup culture. With args null or empty, the raw text is
        /// returned.
        /// </summary>
        private static String GetString(CultureInfo culture, String name, params object[] args)
        {            
            ResourcesLanguage resourcesLanguage = GetLoader();
            if (resourcesLanguage == null) return (null);
            String value = resourcesLanguage._resources.GetString(name, culture);
            if (args != null && args.Length > 0)
            {
                // If the key has no entry, ResourceManager.GetString gives null and String.Format
                // then throws ArgumentNullException.
                return (String.Format(CultureInfo.CurrentCulture, value, args));
            }
            return (value);
        }

        /// <summary>
        /// Each key field holds its own name as the resource entry name. Renaming a field changes
        /// nothing at runtime, but its string must match an entry in the resource file.
        /// </summary>
        internal static readonly String ArgumentEmptyException =
            "ArgumentEmptyException";

        internal static readonly String ArgumentIncorrectTypeException =
            "ArgumentIncorrectTypeException";

        internal static readonly String AssemblyNotSupportedInUnmanagedApplications =
            "AssemblyNotSupportedInUnmanagedApplications";

        internal static readonly String AssemblyUsageLimitation =
            "AssemblyUsageLimitation";

        internal static readonly String AssemblyUsageLimitationException =
            "AssemblyUsageLimitationException";

        internal static readonly String CanNotRemoveCertStore =
            "CanNotRemoveCertStore";

        internal static readonly String CertificateLicenseExpired =
            "CertificateLicenseExpired";

        internal static readonly String CertificateLicenseNotFound =
            "CertificateLicenseNotFound";

        internal static readonly String CertificateLicenseWillExpire =
            "CertificateLicenseWillExpire";

        internal static readonly String ChainPolicyViolation =
            "ChainPolicyViolation";

        internal static readonly String Copy =
            "Copy";

        internal static readonly String DatabaseNameEmptyException =
            "DatabaseNameEmptyException";

        internal static readonly String EntryAssemblyException =
            "EntryAssemblyException";

        internal static readonly String Error =
            "Error";

        internal static readonly String InvalidAssemblyCertificate =
            "InvalidAssemblyCertificate";

        internal static readonly String InvalidCertificate =
            "InvalidCertificate";

        internal static readonly String InvalidCertificateRemoteServer =
            "InvalidCertificateRemoteServer";

        internal static readonly String InvalidPrinter =
            "InvalidPrinter";

        internal static readonly String Language =
            "Language";

        internal static readonly String LoginDoesNotExist =
            "LoginDoesNotExist";

        internal static readonly String LoginEmptyException =
            "LoginEmptyException";

        internal static readonly String Msg_Error_FileNameContainsInvalidCharacters =
            "Msg_Error_FileNameContainsInvalidCharacters";

        internal static readonly String Msg_Error_IncompatibleAmountLanguageInterfaceProperties =
            "Msg_Error_IncompatibleAmountLanguageInterfaceProperties";

        internal static readonly String Msg_Error_ListViewFresh_MapIndexOutOfRange =
            "Msg_Error_ListViewFresh_MapIndexOutOfRange";

        internal static readonly String Msg_Error_ListViewFresh_RetrieveVirtualMapRequired =
            "Msg_Error_ListViewFresh_RetrieveVirtualMapRequired";

        internal static readonly String Msg_Error_NameControlNotMatchType =
            "Msg_Error_NameControlNotMatchType";

        internal static readonly String NewPasswordEmptyException =
            "NewPasswordEmptyException";

        internal static readonly String NewPasswordsNotMatchException =
            "NewPasswordsNotMatchException";

        internal static readonly String NoPermission =
            "NoPermission";

        internal static readonly String ObjectNotHaveField =
            "ObjectNotHaveField";

        internal static readonly String ObjectNotHaveMethod =
            "ObjectNotHaveMethod";

        internal static readonly String ObjectNotHaveProperty =
            "ObjectNotHaveProperty";

        internal static readonly String PasswordEmptyException =
            "PasswordEmptyException";

        internal static readonly String PasswordsNotMatchException =
            "PasswordsNotMatchException";

        internal static readonly String PrinterError =
            "PrinterError";

        internal static readonly String PropertyIsReadOnly =
            "PropertyIsReadOnly";

        internal static readonly String PropertyIsWriteOnly =
            "PropertyIsWriteOnly";

        internal static readonly String PublisherCertificateInvalid =
            "PublisherCertificateInvalid";

        internal static readonly String PublisherCertificateNotFound =
            "PublisherCertificateNotFound";

        internal static readonly String RangeException =
            "RangeException";

        internal static readonly String RangeValueException =
            "RangeValueException";

        internal static readonly String ServerNameEmptyException =
            "ServerNameEmptyException";

        internal static readonly String Shortcut =
            "Shortcut";

        internal static readonly String SignatureError =
            "SignatureError";

        internal static readonly String GarteRenLicense =
            "GarteRenLicense";

        internal static readonly String Undefined =
            "Undefined";

        // znaczniki licencji dla różnych lokalizacji
        
        /// <summary>
        /// Validation for license certificate for printing functionality.
        /// </summary>
        internal static readonly String LicensePrinting =
            "LicensePrinting";

        /// <summary>
        /// Msg_Warning_YouAreUsingControlDemoVersion
        /// </summary>        
        internal static readonly String Msg_Warning_YouAreUsingControlDemoVersion =
            "Msg_Warning_YouAreUsingControlDemoVersion";
        
        // prywatne, zewnętrzne metody klasy
        internal static String GetString(String name)
        {
            // Every lookup goes through Culture, so only pl-PL or en-GB is ever passed to the
            // ResourceManager.
            return ResourcesLanguage.GetString(ResourcesLanguage.Culture, name);
        }

        /// <summary>
        /// With params, calling GetString(name) with no arguments binds to the overload above, not
        /// to this one.
        /// </summary>
        internal static String GetString(string name, params object[] args)
        {
            return ResourcesLanguage.GetString(ResourcesLanguage.Culture, name, args);
        }

        // getter / setter
        private static CultureInfo Culture
        {
            get
            {
                // _cultureInfo holds CultureInfo.CurrentCulture as it was when the type was first
                // initialized, so changing the thread culture later does not switch languages.
                // LCID 1045 selects pl-PL, and every other culture gets en-GB.
                if (_cultureInfo.LCID == 1045)
                {
                    return _cultureInfoPlPl;
                }
                else
                {
                    return _cultureInfoEnGb;
                }
            }
        }
    }
}
