using System;
using System.Reflection;
using GarteRen.WF.Configuration;
using Microsoft.Win32;
using Xunit;

namespace GarteRen.Tests.WF
{
    // Detection of the installed .NET Framework versions. The loaders read HKLM of a Windows
    // machine (RegistryKey.OpenRemoteBaseKey); Fill, which turns one version key into a
    // NetFramework, is driven here on a key of HKCU.
    public class ConfigurationTests
    {
        [Fact]
        public void Fill_GivesOldVersionsTheReleaseCodeCheckVersionCompares()
        {
            string path = @"Software\GarteRen.Tests\NDP\v3.5";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                key.SetValue("Version", "3.5.30729.4926");
                key.SetValue("SP", 1);
                key.CreateSubKey("1033").Close();
                key.CreateSubKey("Client").Close();
                MethodInfo fill = typeof(NetFrameworkInformator).GetMethod("Fill", BindingFlags.NonPublic | BindingFlags.Static);
                var nf = new NetFramework();
                try
                {
                    Assert.True((bool)fill.Invoke(null, new object[] { key, nf }));
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\GarteRen.Tests");
                }
                Assert.Equal(new Version(3, 5, 30729, 4926), nf.Version);
                Assert.Equal(1, nf.SP);
                Assert.Equal((int)NetFrameworkVersion.V35, nf.Release);
                // The numeric subkey is a language pack; "Client" is not.
                Assert.Equal(1033, Assert.Single(nf.Cultures).LCID);
            }
        }

        [Fact]
        public void CheckVersion_RefusesBoth()
        {
            Assert.False(NetFrameworkInformator.CheckVersion(Architecture.Both, NetFrameworkVersion.V48));
        }
    }
}
