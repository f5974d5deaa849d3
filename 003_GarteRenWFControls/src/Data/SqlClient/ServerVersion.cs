/*
 * Holds a dotted SQL Server version of up to four numeric parts, with -1 marking any part not
 * given. Versions are compared by packing each part into four decimal digits of one long, so the
 * comparison operators and CompareTo all follow that one order.
 */
using System;
using System.Globalization;

namespace GarteRen.WF.Controls.Data.SqlClient
{
    [Serializable()]
    internal class ServerVersion : IComparable<ServerVersion>
    {
        /// <summary>
        /// Null leaves all parts at -1. Parts fill Major, Minor, BuildNumber and Revision in order,
        /// and parts after the fourth are ignored. Empty pieces are dropped, so "10..50" reads as
        /// 10.50. Convert.ToInt32 throws FormatException on a non-numeric part.
        /// </summary>
        public ServerVersion(string version)
        {
            if (version == null)
                return;

            string[] parts = version.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            if (parts.Length > 0)
                _major = Convert.ToInt32(parts[0]);
            if (parts.Length > 1)
                _minor = Convert.ToInt32(parts[1]);
            if (parts.Length > 2)
                _buildNumber = Convert.ToInt32(parts[2]);
            if (parts.Length > 3)
                _revision = Convert.ToInt32(parts[3]);
        }

        public ServerVersion(int major, int minor)
        {
            this._major = major;
            this._minor = minor;
        }
        public ServerVersion(int major, int minor, int buildNumber)
        {
            this._major = major;
            this._minor = minor;
            this._buildNumber = buildNumber;
        }
        public ServerVersion(int major, int minor, int buildNumber, int revision)
        {
            this._major = major;
            this._minor = minor;
            this._buildNumber = buildNumber;
            this._revision = revision;
        }

        private static long FormatToLong(ServerVersion version)
        {
            string majorText = "";
            string minorText = "";
            string buildText = "";
            string revText = "";
            majorText = version.Major.ToString();
            majorText = (majorText == "-1" ? "" : majorText);
            majorText = new string('0', 4 - majorText.Length) + majorText;
            minorText = version.Minor.ToString();
            minorText = (minorText == "-1" ? "" : minorText);
            minorText = new string('0', 4 - minorText.Length) + minorText;
            buildText = version.BuildNumber.ToString();
            buildText = (buildText == "-1" ? "" : buildText);
            buildText = new string('0', 4 - buildText.Length) + buildText;
            revText = version.Revision.ToString();
            revText = (revText == "-1" ? "" : revText);
            revText = new string('0', 4 - revText.Length) + revText;
            return Convert.ToInt64(majorText + minorText + buildText + revText);
        }

        #region IComparable<ServerVersion> Members

        /// <summary>
        /// A null argument sorts below any version.
        /// </summary>
        public int CompareTo(ServerVersion version)
        {
            if (version == null || this > version)
                return 1;
	        else if (this < version)
		        return -1;
	        else
		        return 0;
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Prints only the parts that were given, so "10.50" stays "10.50". If Major or Minor is
        /// missing, only Major is printed, so a version built from an empty string prints "-1".
        /// </summary>
        public override string ToString()
        {
            if (Major == -1 || Minor == -1)
                return string.Format(CultureInfo.InvariantCulture, "{0}", Major);
            else if (BuildNumber == -1)
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Major, Minor);
            else if (Revision == -1)
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, BuildNumber);
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", Major, Minor, BuildNumber, Revision);
        }

        #endregion

        #region Overloaded Operators

        /// <summary>
        /// Picks the System.Version constructor that matches how many parts are set. Major and
        /// Minor must be non-negative, because System.Version rejects negative parts.
        /// </summary>
        public static explicit operator Version(ServerVersion serverVersion)
        {
            if (serverVersion.BuildNumber == -1)
                return new Version(serverVersion.Major, serverVersion.Minor);
            if (serverVersion.Revision == -1)
                return new Version(serverVersion.Major, serverVersion.Minor, serverVersion.BuildNumber);
            return new Version(serverVersion.Major, serverVersion.Minor, serverVersion.BuildNumber, serverVersion.Revision);
        }
        public static bool operator >(ServerVersion v1, ServerVersion v2)
        {
            long version1 = ServerVersion.FormatToLong(v1);
            long version2 = ServerVersion.FormatToLong(v2);
            return (version1 > version2);
        }
        public static bool operator >=(ServerVersion v1, ServerVersion v2)
        {
            long version1 = ServerVersion.FormatToLong(v1);
            long version2 = ServerVersion.FormatToLong(v2);
            return (version1 >= version2);
        }
        public static bool operator <=(ServerVersion v1, ServerVersion v2)
        {
            long version1 = ServerVersion.FormatToLong(v1);
            long version2 = ServerVersion.FormatToLong(v2);
            return (version1 <= version2);
        }
        public static bool operator <(ServerVersion v1, ServerVersion v2)
        {
            long version1 = ServerVersion.FormatToLong(v1);
            long version2 = ServerVersion.FormatToLong(v2);
            return (version1 < version2);
        }

        #endregion
        #region Properties

        public int Major
        {
            get { return _major; }
        }
        public int Minor
        {
            get { return _minor; }
        }
        public int BuildNumber
        {
            get { return _buildNumber; }
        }
        public int Revision
        {
            get { return _revision; }
        }
     
        /// <summary>
        /// Same rules as ToString, cut to two parts.
        /// </summary>
        public string MajorAndMinor
        {
            get
            {
                if (Major == -1 || Minor == -1)
                    return string.Format(CultureInfo.InvariantCulture, "{0}", Major);
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Major, Minor);
            }
        }
        /// <summary>
        /// Same rules as ToString, cut to three parts.
        /// </summary>
        public string MajorAndMinorAndBuildNumber
        {
            get
            {
                if (Major == -1 || Minor == -1)
                    return string.Format(CultureInfo.InvariantCulture, "{0}", Major);
                else if (BuildNumber == -1)
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Major, Minor);
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, BuildNumber);
            }
        }

        #endregion

        /// <summary>
        /// -1 means the part was not given.
        /// </summary>
        int _major = -1;
        int _minor = -1;
        int _buildNumber = -1;
        int _revision = -1;
    }
}
