/*
 * The licence check of the controls. A licence is an X.509 certificate in the personal store of
 * the user or of the machine that carries the licence extension (LICENSE_EXTENSION_OID): its
 * subject names the product, the extension holds, as JSON, the HardwareInfo of the machine it was
 * issued for, and it is issued by the publisher whose certificate signed this library. A
 * certificate counts only within its validity period, on its own machine, and with the
 * publisher's signature. Without a licence the controls work as the demo version: the user is
 * warned once per process; in design mode the reason of the refusal is reported instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using GarteRen.WF.Globalization;
using GarteRen.WF.Security.Cryptography.X509Certificates;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Checks the licence of the controls when one of them is created in its parent.
    /// </summary>
    internal sealed class LicenseValidator
    {
        /// <summary>
        /// The product a licence names in its subject.
        /// </summary>
        internal const string PRODUCT_NAME = "GarteRen.WF.Controls";

        /// <summary>
        /// The extension that marks a licence and holds the licensed machine (an OID of the UUID
        /// arc 2.25).
        /// </summary>
        internal const string LICENSE_EXTENSION_OID = "2.25.152612968357688114784459674715823238630";

        /// <summary>
        /// A licence that ends within these days is reported as about to expire.
        /// </summary>
        private const int WILL_EXPIRE_DAYS = 30;

        private static readonly object _sync = new object();
        private static LicenseValidator _instance;

        /// <summary>
        /// The hardware of this machine, read (through WMI) when a licence is first compared.
        /// </summary>
        private static readonly Lazy<HardwareInfo> _machine = new Lazy<HardwareInfo>(() => new HardwareInfo(true));

        /// <summary>
        /// 1 once this process has shown its licence message; every later check stays silent.
        /// </summary>
        private static int _reported;

        private LicenseValidator()
        {
        }

        internal static LicenseValidator Instance()
        {
            lock (_sync)
            {
                if (_instance == null)
                {
                    _instance = new LicenseValidator();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Checks the licence for control. Without one the control goes on as the demo version:
        /// the first refusal in the process warns the user of it (in design mode it reports the
        /// reason, e.g. that no licence was found); a licence about to expire is reported once
        /// too. Returns whether a valid licence was found.
        /// </summary>
        internal bool Validate(Control control, bool designMode)
        {
            string message;
            bool licensed = Check(GetLicenseCertificates(), out message);

            if (!licensed && !designMode)
            {
                message = ResourcesLanguage.GetString(ResourcesLanguage.Msg_Warning_YouAreUsingControlDemoVersion, PRODUCT_NAME);
            }

            if (message != null && Interlocked.Exchange(ref _reported, 1) == 0)
            {
                MessageService.ShowWarning(control == null ? null : control.FindForm(), message,
                    ResourcesLanguage.GetString(ResourcesLanguage.GarteRenLicense, PRODUCT_NAME));
            }

            return licensed;
        }

        /// <summary>
        /// Looks for a licence among certificates. True when one is valid now, with message null
        /// or, when it ends within WILL_EXPIRE_DAYS, the warning of that; false with the reason of
        /// the refusal in message.
        /// </summary>
        private static bool Check(IEnumerable<X509Certificate2> certificates, out string message)
        {
            DateTime now = DateTime.Now;
            List<X509Certificate2> licenses = certificates.Where(IsLicense).ToList();
            if (licenses.Count == 0)
            {
                message = ResourcesLanguage.GetString(ResourcesLanguage.CertificateLicenseNotFound, PRODUCT_NAME);
                return false;
            }

            licenses = licenses.Where(item => item.NotAfter >= now).ToList();
            if (licenses.Count == 0)
            {
                message = ResourcesLanguage.GetString(ResourcesLanguage.CertificateLicenseExpired, PRODUCT_NAME);
                return false;
            }

            licenses = licenses.Where(item => item.NotBefore <= now && IsForMachine(item, _machine.Value)).ToList();
            if (licenses.Count == 0)
            {
                message = ResourcesLanguage.GetString(ResourcesLanguage.CertificateLicenseNotFound, PRODUCT_NAME);
                return false;
            }

            X509Certificate2 publisher = GetPublisher();
            if (publisher == null)
            {
                message = ResourcesLanguage.GetString(ResourcesLanguage.SignatureError);
                return false;
            }

            licenses = licenses.Where(item => IsIssuedBy(item, publisher)).ToList();
            if (licenses.Count == 0)
            {
                message = ResourcesLanguage.GetString(ResourcesLanguage.ChainPolicyViolation);
                return false;
            }

            int days = (int)(licenses.Max(item => item.NotAfter) - now).TotalDays;
            message = days < WILL_EXPIRE_DAYS ?
                ResourcesLanguage.GetString(ResourcesLanguage.CertificateLicenseWillExpire, PRODUCT_NAME, days) : null;
            return true;
        }

        /// <summary>
        /// The certificates of the personal stores of the user and of the machine that carry the
        /// licence extension.
        /// </summary>
        private static IEnumerable<X509Certificate2> GetLicenseCertificates()
        {
            return X509StoreEx.FindCertificates(StoreName.My, StoreLocation.CurrentUser, X509FindType.FindByExtension, LICENSE_EXTENSION_OID).Cast<X509Certificate2>()
                .Concat(X509StoreEx.FindCertificates(StoreName.My, StoreLocation.LocalMachine, X509FindType.FindByExtension, LICENSE_EXTENSION_OID).Cast<X509Certificate2>());
        }

        private static bool IsLicense(X509Certificate2 certificate)
        {
            return certificate.Extensions[LICENSE_EXTENSION_OID] != null
                && certificate.GetNameInfo(X509NameType.SimpleName, false) == PRODUCT_NAME;
        }

        /// <summary>
        /// True when the machine the licence names matches this one (HardwareInfo.Equals: one
        /// identifier in common); never when this machine's hardware cannot be read.
        /// </summary>
        private static bool IsForMachine(X509Certificate2 certificate, HardwareInfo machine)
        {
            if (!machine.CanValidate)
            {
                return false;
            }

            try
            {
                using (MemoryStream stream = new MemoryStream(certificate.Extensions[LICENSE_EXTENSION_OID].RawData))
                {
                    HardwareInfo licensed = (HardwareInfo)new DataContractJsonSerializer(typeof(HardwareInfo)).ReadObject(stream);
                    return machine.Equals(licensed);
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                return false;
            }
        }

        /// <summary>
        /// The certificate of the publisher that signed this library; null when it is not signed.
        /// </summary>
        private static X509Certificate2 GetPublisher()
        {
            try
            {
                return new X509Certificate2(X509Certificate.CreateFromSignedFile(typeof(LicenseValidator).Assembly.Location));
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// True when certificate was issued by publisher, in a chain that ends in a trusted root.
        /// </summary>
        private static bool IsIssuedBy(X509Certificate2 certificate, X509Certificate2 publisher)
        {
            using (X509Chain chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.ChainPolicy.ExtraStore.Add(publisher);

                return chain.Build(certificate) && chain.ChainElements.Count > 1
                    && chain.ChainElements[1].Certificate.Thumbprint == publisher.Thumbprint;
            }
        }
    }
}
