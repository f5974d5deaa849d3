namespace GarteRen.LicenseManager.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase, Business.IConfigurationBusiness {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        private const string HOST = "www.garteren.com";
        public const string URL_WEBSITE = "https://" + HOST;
        private const string URL_SERVICE = URL_WEBSITE + ":41000";

        // Registration
        private global::System.ServiceModel.BasicHttpsBinding _registrationBinding;
        private global::System.ServiceModel.EndpointAddress _registrationAddress;
        private const string URI_REGISTRATION = URL_SERVICE + "/RegistrationService/Registration.svc";
        public global::System.ServiceModel.Channels.Binding RegistrationBinding {
            get {
                if (_registrationBinding == null) {
                    _registrationBinding = new global::System.ServiceModel.BasicHttpsBinding(global::System.ServiceModel.BasicHttpsSecurityMode.Transport);
                }

                return _registrationBinding;
            }
        }
        public global::System.ServiceModel.EndpointAddress RegistrationAddress {
            get {
                if (_registrationAddress == null) {
                    _registrationAddress = new global::System.ServiceModel.EndpointAddress(URI_REGISTRATION);
                }

                return _registrationAddress;
            }
        }

        // LicenseManagerProvider
        private global::System.ServiceModel.WSHttpBinding _licenseManagerProviderBinding;
        private global::System.ServiceModel.EndpointAddress _licenseManagerProviderAddress;
        private const string URI_LICENSE_MANAGER_PROVIDER = URL_SERVICE + "/LicenseManagerService/Provider.svc";
        public global::System.ServiceModel.Channels.Binding LicenseManagerProviderBinding {
            get {
                if (_licenseManagerProviderBinding == null) {
                    _licenseManagerProviderBinding = new global::System.ServiceModel.WSHttpBinding(global::System.ServiceModel.SecurityMode.TransportWithMessageCredential);
                    _licenseManagerProviderBinding.MaxReceivedMessageSize = 524288;
                    _licenseManagerProviderBinding.Security.Transport.ClientCredentialType = global::System.ServiceModel.HttpClientCredentialType.None;
                    _licenseManagerProviderBinding.Security.Message.ClientCredentialType = global::System.ServiceModel.MessageCredentialType.UserName;
                }

                return _licenseManagerProviderBinding;
            }
        }
        public global::System.ServiceModel.EndpointAddress LicenseManagerProviderAddress {
            get {
                if (_licenseManagerProviderAddress == null) {
                    _licenseManagerProviderAddress = new global::System.ServiceModel.EndpointAddress(URI_LICENSE_MANAGER_PROVIDER);
                }

                return _licenseManagerProviderAddress;
            }
        }

        // LicenseManagerDownload
        private global::System.ServiceModel.BasicHttpsBinding _licenseManagerDownloadBinding;
        private global::System.ServiceModel.EndpointAddress _licenseManagerDownloadAddress;
        private const string URI_LICENSE_MANAGER_PROVIDER_MEX = URI_LICENSE_MANAGER_PROVIDER + "/mex";
        public global::System.ServiceModel.Channels.Binding LicenseManagerDownloadBinding {
            get {
                if (_licenseManagerDownloadBinding == null) {
                    _licenseManagerDownloadBinding = new global::System.ServiceModel.BasicHttpsBinding(global::System.ServiceModel.BasicHttpsSecurityMode.TransportWithMessageCredential);
                    _licenseManagerDownloadBinding.MaxReceivedMessageSize = 2147483647;
                    _licenseManagerDownloadBinding.MessageEncoding = global::System.ServiceModel.WSMessageEncoding.Mtom;
                    _licenseManagerDownloadBinding.TransferMode = global::System.ServiceModel.TransferMode.Streamed;
                }

                return _licenseManagerDownloadBinding;
            }
        }
        public global::System.ServiceModel.EndpointAddress LicenseManagerDownloadAddress {
            get {
                if (_licenseManagerDownloadAddress == null) {
                    _licenseManagerDownloadAddress = new global::System.ServiceModel.EndpointAddress(URI_LICENSE_MANAGER_PROVIDER_MEX);
                }

                return _licenseManagerDownloadAddress;
            }
        }

        public const string URI_GARTEREN_SHOP_INDEX_SIGNIN = URL_WEBSITE + "/{0}/Shop/IndexSignIn?email={1}&password={2}&idProduct={3}&idPaymentMethod={4}";

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("system")]
        public string LanguageCode {
            get {
                return ((string)(this["LanguageCode"]));
            }
            set {
                this["LanguageCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Silver")]
        public global::GarteRen.WF.Controls.Schemes Scheme {
            get {
                return ((global::GarteRen.WF.Controls.Schemes)(this["Scheme"]));
            }
            set {
                this["Scheme"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("240")]
        public int FrmMain_SplitterDistance {
            get {
                return ((int)(this["FrmMain_SplitterDistance"]));
            }
            set {
                this["FrmMain_SplitterDistance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FrmMain_MnuStatusBarChecked {
            get {
                return ((bool)(this["FrmMain_MnuStatusBarChecked"]));
            }
            set {
                this["FrmMain_MnuStatusBarChecked"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FrmMain_LastUsedAccountName {
            get {
                return ((string)(this["FrmMain_LastUsedAccountName"]));
            }
            set {
                this["FrmMain_LastUsedAccountName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FrmMain_LastSelectedPanel {
            get {
                return ((string)(this["FrmMain_LastSelectedPanel"]));
            }
            set {
                this["FrmMain_LastSelectedPanel"] = value;
            }
        }
    }
}
