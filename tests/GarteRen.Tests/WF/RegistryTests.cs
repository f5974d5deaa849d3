using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GarteRen.WF.Win32;
using Microsoft.Win32;
using Xunit;

namespace GarteRen.Tests.WF
{
    // The registry helpers. RegistryEx writes and reads through the 64-bit view; here on HKCU. The
    // SQL Server part reads HKLM keys that only a machine with SQL Server has.
    public class RegistryTests
    {
        private const string Key = @"HKEY_CURRENT_USER\Software\GarteRen.Tests.Registry";

        [Fact]
        public void SetAndGet_RangeCheck_ObjectRestore_KeyQueries()
        {
            try
            {
                RegistryEx.SetRegistryValue(Key, "Count", 15, RegistryValueKind.DWord);
                Assert.Equal(15, RegistryEx.GetRegistryValue(Key, "Count", 0, true));
                // Out of the range 1..10: the default.
                Assert.Equal(3, RegistryEx.GetRegistryRangeValue(Key, "Count", 3, 1, 10));
                Assert.Equal(15, RegistryEx.GetRegistryRangeValue(Key, "Count", 3, 1, 20));
                // A missing key gives the default when asked for it.
                Assert.Equal(7, RegistryEx.GetRegistryValue(Key + @"\None", "Count", 7, true));

                var stream = new MemoryStream();
                new BinaryFormatter().Serialize(stream, new[] { "a", "b" });
                RegistryEx.SetRegistryValue(Key, "Object", stream.ToArray(), RegistryValueKind.Binary);
                Assert.Equal(new[] { "a", "b" }, RegistryEx.GetObjectFromRegistry(Key, "Object", null));
                Assert.Equal("none", RegistryEx.GetObjectFromRegistry(Key, "Missing", "none"));

                Assert.True(RegistryEx.KeyExists(Key));
                Assert.False(RegistryEx.KeyExists(Key + @"\None"));
                Assert.Equal(new[] { "Count", "Object" }, System.Linq.Enumerable.OrderBy(RegistryEx.GetValueNames(Key), n => n));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\GarteRen.Tests.Registry", false);
            }
        }

        [Fact]
        public void SqlServer_UnknownInstanceOrVersion_GivesEmpty()
        {
            Assert.Equal("", RegistryEx.SqlServer.GetCurrentVersion("GARTEREN_NO_INSTANCE"));
            Assert.Equal("", RegistryEx.SqlServer.GetInstanceName("0.0.0.0", "GARTEREN_NO_INSTANCE"));
        }
    }
}
