using System;
using System.Globalization;

namespace GarteRen.WF.Data.SqlClient
{
    /// <summary>
    /// Stores the version of an SQL Server Instance.
    /// </summary>
    [Serializable()]//BinaryFormatter, SoapFormatter
    public class ServerVersion : IComparable<ServerVersion>
    {
        private int _major = -1;
        private int _minor = -1;
        private int _buildNumber = -1;
        private int _revision = -1;

        /// <summary>
        /// Creates a new instance of the ServerVersion class with the specified version.
        /// </summary>
        /// <param name="version">A String that represents the version of the SQL Server.</param>
        /// <remarks>
        /// Version may be in one of the following formats:
        ///     Major.Minor.BuildNumber.Revision
        ///     Major.Minor.BuildNumber
        ///     Major.Minor
        ///     Major
        ///     
        /// If other values are entered, bad things will happen
        /// </remarks>
        public ServerVersion(string version)
        {
            if (version == null)
                return;
            string[] split = version.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (split.Length > 0)
            {
                _major = Convert.ToInt32(split[0]);
            }
            if (split.Length > 1)
            {
                _minor = Convert.ToInt32(split[1]);
            }
            if (split.Length > 2)
            {
                _buildNumber = Convert.ToInt32(split[2]);
            }
            if (split.Length > 3)
            {
                _revision = Convert.ToInt32(split[3]);
            }
        }

        public ServerVersion(int major, int minor)
        {
            _major = major;
            _minor = minor;
        }

        public ServerVersion(int major, int minor, int buildNumber)
        {
            _major = major;
            _minor = minor;
            _buildNumber = buildNumber;
        }

        public ServerVersion(int major, int minor, int buildNumber, int revision)
        {
            _major = major;
            _minor = minor;
            _buildNumber = buildNumber;
            _revision = revision;
        }

        private static long FormatToLong(ServerVersion version)
        {
            string major = "";
            string minor = "";
            string buildNumber = "";
            string revision = "";

            major = version.Major.ToString();
            major = major == "-1" ? ""  : major;
            major = new string('0', 4 - major.Length) + major;

            minor = version.Minor.ToString();
            minor = minor == "-1" ? "" : minor;
            minor = new string('0', 4 - minor.Length) + minor;

            buildNumber = version.BuildNumber.ToString();
            buildNumber = buildNumber == "-1" ? "" : buildNumber;
            buildNumber = new string('0', 4 - buildNumber.Length) + buildNumber;

            revision = version.Revision.ToString();
            revision = revision == "-1" ? "" : revision;
            revision = new string('0', 4 - revision.Length) + revision;

            return Convert.ToInt64(major + minor + buildNumber + revision);
        }
        public int CompareTo(ServerVersion version)
        {
            if ((version == null) || (this > version))
            {
                return 1;
            }
            else if (this < version)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns a String that represents the server version.
        /// </summary>
        /// <remarks>
        /// String may be in one of the following formats:
        ///     Major.Minor.BuildNumber.Revision
        ///     Major.Minor.BuildNumber
        ///     Major.Minor
        ///     Major
        /// </remarks>
        /// <returns>A String that represents the server version.</returns>
        public override string ToString()
        {
            if (Major == -1 || Minor == -1)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}", Major);
            }
            else if (BuildNumber == -1)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Major, Minor);
            }
            else if (Revision == -1)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, BuildNumber);
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}",
                                        Major, Minor, BuildNumber, Revision);
            }
        }

        public static explicit operator Version(ServerVersion serverVersion)
        {
            if (serverVersion.BuildNumber == -1)
            {
                return new Version(serverVersion.Major, serverVersion.Minor);
            }
            if (serverVersion.Revision == -1)
            {
                return new Version(serverVersion.Major, serverVersion.Minor, serverVersion.BuildNumber);
            }
            return new Version(serverVersion.Major, serverVersion.Minor, serverVersion.BuildNumber, serverVersion.Revision);
        }

        public static bool operator >(ServerVersion v1, ServerVersion v2)
        {
            long l1 = FormatToLong(v1);
            long l2 = FormatToLong(v2);
            return l1 > l2;
        }

        public static bool operator >=(ServerVersion v1, ServerVersion v2)
        {
            long l1 = FormatToLong(v1);
            long l2 = FormatToLong(v2);
            return l1 >= l2;
        }

        public static bool operator <=(ServerVersion v1, ServerVersion v2)
        {
            long l1 = FormatToLong(v1);
            long l2 = FormatToLong(v2);
            return l1 <= l2;            
        }

        public static bool operator <(ServerVersion v1, ServerVersion v2)
        {
            long l1 = FormatToLong(v1);
            long l2 = FormatToLong(v2);
            return l1 < l2;
        }

        /// <summary>
        /// Gets the value of the Major component of the server version value.
        /// </summary>
        public int Major
        {
            get { return _major; }
        }
        /// <summary>
        /// Gets the value of the Minor component of the server version value.
        /// </summary>
        public int Minor
        {
            get { return _minor; }
        }
        /// <summary>
        /// Gets the value of the Build number component of the server version value.
        /// </summary>
        public int BuildNumber
        {
            get { return _buildNumber; }
        }
        /// <summary>
        /// Gets the value of the Revision component of the server version value.
        /// </summary>
        public int Revision
        {
            get { return _revision; }
        }

        public string MajorAndMinor
        {
            get 
            {
                if (Major == -1 || Minor == -1)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}", Major);
                }
                else
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Major, Minor);
                }
            }
        }

        public string MajorAndMinorAndBuildNumber
        {
            get
            {
                if (Major == -1 || Minor == -1)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}", Major);
                }
                else if (BuildNumber == -1)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Major, Minor);
                }
                else
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, BuildNumber);
                }
            }
        }
    }
}
