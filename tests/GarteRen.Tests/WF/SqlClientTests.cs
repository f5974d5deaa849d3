/*
 * Tests ServerVersion parsing, text forms, component-wise comparison and conversion to Version, as
 * well as ServerInstanceInfo's splitting and normalizing of server and instance names. It also
 * tests that SqlConnectionSingle checks its builder before it keeps one shared instance. None of
 * the asserts needs a reachable server. SqlConnectionSingle keeps static state, so its test sees
 * whatever instance the process already holds.
 */
using System;
using System.Data.SqlClient;
using GarteRen.WF.Data.SqlClient;
using Xunit;

namespace GarteRen.Tests.WF
{
    // SQL Server discovery and versions, and the shared SqlConnection. Discovery reads the registry
    // (local instances) and SQL Browser (network); the version and name rules and the shared
    // connection's checks run without a server.
    public class SqlClientTests
    {
        [Fact]
        public void ServerVersion_ParsesAndComparesByComponent()
        {
            // A four-part version returns the same text, while MajorAndMinor and
            // MajorAndMinorAndBuildNumber cut it to two and three parts.
            var v = new ServerVersion("15.0.2000.5");
            Assert.Equal("15.0.2000.5", v.ToString());
            Assert.Equal("15.0", v.MajorAndMinor);
            Assert.Equal("15.0.2000", v.MajorAndMinorAndBuildNumber);
            // A two-part version prints two parts, with no zeros added for build or revision.
            Assert.Equal("9.0", new ServerVersion("9.0").ToString());
            Assert.Equal(new Version(15, 0, 2000, 5), (Version)v);
            // Compared component by component, not as text: 9.x is older than 10.x.
            Assert.True(new ServerVersion("9.0.5000") < new ServerVersion("10.50.1600"));
            // The constructor taking integers leaves out the revision, and the result counts as
            // lower than or equal to the same version with revision 5.
            Assert.True(new ServerVersion(15, 0, 2000) <= v);
            Assert.Equal(0, v.CompareTo(new ServerVersion("15.0.2000.5")));
            // Any instance compares as greater than null.
            Assert.Equal(1, v.CompareTo(null));
            // A component that is not a number makes the constructor throw FormatException.
            Assert.Throws<FormatException>(() => new ServerVersion("15.x"));
        }

        [Fact]
        public void ServerVersion_WithoutBuildOrRevision_ConvertsToVersion()
        {
            // The conversion keeps the number of parts. The result equals Version(9, 0) and not
            // Version(9, 0, 0, 0), which System.Version treats as a different value.
            Assert.Equal(new Version(9, 0), (Version)new ServerVersion("9.0"));
            Assert.Equal(new Version(10, 50, 1600), (Version)new ServerVersion("10.50.1600"));
        }

        [Fact]
        public void ServerInstanceInfo_WithoutAName_IsMade()
        {
            // A default builder has no data source, and both names come out as empty strings
            // rather than null.
            var info = new ServerInstanceInfo(new SqlConnectionStringBuilder());
            Assert.Equal("", info.ServerName);
            Assert.Equal("", info.InstanceName);
        }

        [Fact]
        public void ServerInstanceInfo_NamesOfTheLocalMachineMeanTheSame()
        {
            string machine = Environment.MachineName;
            // (local), the dot and localhost all stand for Environment.MachineName, and the
            // comparison ignores the case of the instance name.
            Assert.Equal(machine, ServerInstanceInfo.NormalizeName("(local)"));
            Assert.Equal(machine + @"\SQLEXPRESS", ServerInstanceInfo.NormalizeServerNameInstanceName(@".\SQLEXPRESS"));
            Assert.True(ServerInstanceInfo.NamesMeanTheSame(@"localhost\SqlExpress", machine + @"\SQLEXPRESS"));
            Assert.False(ServerInstanceInfo.NamesMeanTheSame(@".\A", @".\B"));

            // The text is split at the backslash into server and instance, and the second argument
            // is parsed as the version.
            var info = new ServerInstanceInfo(@"server\inst", "11.0.3000");
            Assert.Equal("server", info.ServerName);
            Assert.Equal("inst", info.InstanceName);
            Assert.Equal(11, info.Version.Major);
            // Only a non-null result is asserted, so the test passes on machines without SQL
            // Server.
            Assert.NotNull(ServerInstanceInfo.GetLocalServers());
        }

        [Fact]
        public void SqlConnectionSingle_ChecksTheBuilderBeforeItKeepsOneConnection()
        {
            var empty = new SqlConnectionStringBuilder { DataSource = "", InitialCatalog = "db", IntegratedSecurity = true };
            // The exception type is checked by name and must derive from ArgumentException. The
            // rejected builder leaves no instance behind, so IsInitialize stays false.
            var ex = Assert.ThrowsAny<ArgumentException>(() => SqlConnectionSingle.Instance(empty, false));
            Assert.Equal("ArgumentEmptyException", ex.GetType().Name);
            Assert.False(SqlConnectionSingle.IsInitialize);
            Assert.False(SqlConnectionSingle.VerifyConnection(false));

            var builder = new SqlConnectionStringBuilder { DataSource = "server", InitialCatalog = "db", IntegratedSecurity = true };
            SqlConnectionSingle single = SqlConnectionSingle.Instance(builder, false);
            // The parameterless Instance returns the object created with the builder.
            Assert.Same(single, SqlConnectionSingle.Instance());
            Assert.Equal("db", single.ConnectionStringBuilder.InitialCatalog);
            // Closed and not asked to open: not verified, and no attempt to connect.
            Assert.False(SqlConnectionSingle.VerifyConnection(false));
        }
    }
}
