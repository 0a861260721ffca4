using System;
using System.Globalization;
using System.Linq;

namespace Seldavex.PowerTools.Versioning
{
    /// <summary>
    /// Maps product versions to and from their decimal ("2023.1"), string and build number forms.
    /// Build numbers start with a release code: 8300 for 8.3, 10500 for 10.5, 20231 for 2023.1
    /// (e.g. "20231.23.0310.1044"); a file's source-build reads "2023.1.0 (20231.23.0310.1044)".
    /// </summary>
    public static class SeldavexProductVersionHelper
    {
        private static readonly (TableauProductVersion Version, int Major, int Minor)[] Releases =
        {
            (TableauProductVersion.Tableau_8x, 8, 3),
            (TableauProductVersion.v9_0, 9, 0),
            (TableauProductVersion.v9_1, 9, 1),
            (TableauProductVersion.Two2018, 9, 2),
            (TableauProductVersion.Two2018Dot1, 9, 3),
            (TableauProductVersion.Version10_0, 10, 0),
            (TableauProductVersion.Two2018Dot3, 10, 1),
            (TableauProductVersion.Version10_2, 10, 2),
            (TableauProductVersion.Ten2018Dot1, 10, 3),
            (TableauProductVersion.Ten2018Dot3, 10, 4),
            (TableauProductVersion.Ten2018Dot4, 10, 5),
            (TableauProductVersion.TwentyNineteen, 2018, 1),
            (TableauProductVersion.TwentyNineteenPointOne, 2018, 2),
            (TableauProductVersion.TwentyNineteenPointTwo, 2018, 3),
            (TableauProductVersion.TwentyNineteenPointThree, 2019, 1),
            (TableauProductVersion.TwentyNineteenPointFour, 2019, 2),
            (TableauProductVersion.TwentyNineteenPointFive, 2019, 3),
            (TableauProductVersion.TwentyTwenty, 2019, 4),
            (TableauProductVersion.v2020_1, 2020, 1),
            (TableauProductVersion.v2020_2, 2020, 2),
            (TableauProductVersion.TwentyTwentyPointThree, 2020, 3),
            (TableauProductVersion.TwentyTwentyPointFour, 2020, 4),
            (TableauProductVersion.v2021p1, 2021, 1),
            (TableauProductVersion.v2021p2, 2021, 2),
            (TableauProductVersion.v2021p3, 2021, 3),
            (TableauProductVersion.v2021p4, 2021, 4),
            (TableauProductVersion.v2022p1, 2022, 1),
            (TableauProductVersion.v2022p2, 2022, 2),
            (TableauProductVersion.v2022p3, 2022, 3),
            (TableauProductVersion.v2022p4, 2022, 4),
            (TableauProductVersion.v2023p1, 2023, 1),
            (TableauProductVersion.v2023p2, 2023, 2),
            (TableauProductVersion.v2023p3, 2023, 3),
        };

        /// <summary>
        /// The earliest supported release (8.3, the first with the REST API).
        /// </summary>
        public const TableauProductVersion Minimum = TableauProductVersion.Tableau_8x;

        public const TableauProductVersion Latest = TableauProductVersion.v2023p3;

        /// <summary>
        /// 2023.1m gives v2023p1; a decimal of no known release gives Unknown.
        /// </summary>
        public static TableauProductVersion FromDecimalVersion(this decimal version)
        {
            return Releases.FirstOrDefault(r => ToDecimal(r.Major, r.Minor) == version).Version;
        }

        /// <summary>
        /// "2023.1" or "2023.1.2" gives v2023p1; unknown or unreadable text gives Unknown.
        /// </summary>
        public static TableauProductVersion FromProductVersion(string version)
        {
            return FromProductVersionWithMaintenanceRelease(version, out _);
        }

        /// <summary>
        /// "2019.2.4" gives the 2019.2 release and maintenance release 4; with no third part the
        /// maintenance release is null.
        /// </summary>
        public static TableauProductVersion FromProductVersionWithMaintenanceRelease(string version, out int? maintenanceRelease)
        {
            maintenanceRelease = null;
            var parts = SplitNumbers(version);
            if (parts == null || parts.Length < 2)
            {
                return TableauProductVersion.Unknown;
            }

            if (parts.Length > 2)
            {
                maintenanceRelease = parts[2];
            }

            return Find(parts[0], parts[1]);
        }

        /// <summary>
        /// Reads a build number ("20231.23.0310.1044", "10500.18.0109.1648"), a source-build
        /// string ("2023.1.0 (20231.23.0310.1044)") or a dotted version ("2019.1.0.7554").
        /// Gives Unknown when no known release matches.
        /// </summary>
        public static TableauProductVersion FromBuildVersion(this string buildVersion)
        {
            if (string.IsNullOrWhiteSpace(buildVersion))
            {
                return TableauProductVersion.Unknown;
            }

            // The version before the parenthesised build number names the release.
            var open = buildVersion.IndexOf('(');
            if (open > 0)
            {
                return FromProductVersion(buildVersion.Substring(0, open));
            }

            var parts = SplitNumbers(buildVersion);
            if (parts == null)
            {
                return TableauProductVersion.Unknown;
            }

            var code = parts[0];
            if (code >= 20000)
            {
                return Find(code / 10, code % 10);
            }

            if (code >= 8000)
            {
                return Find(code / 1000, code % 1000 / 100);
            }

            return parts.Length >= 2 ? Find(code, parts[1]) : TableauProductVersion.Unknown;
        }

        /// <summary>
        /// 2023.1m for v2023p1, 10.5m for 10.5; 0 for Unknown.
        /// </summary>
        public static decimal GetProductVersionDecimal(this TableauProductVersion version)
        {
            return TryGet(version, out var major, out var minor) ? ToDecimal(major, minor) : 0m;
        }

        /// <summary>
        /// "2023.1", "9.0"; null for Unknown.
        /// </summary>
        public static string GetProductVersionString(this TableauProductVersion version)
        {
            return TryGet(version, out var major, out var minor)
                ? major.ToString(CultureInfo.InvariantCulture) + "." + minor.ToString(CultureInfo.InvariantCulture)
                : null;
        }

        /// <summary>
        /// new Version(2023, 1) for v2023p1; null for Unknown.
        /// </summary>
        public static Version GetProductVersionObject(this TableauProductVersion version)
        {
            return TryGet(version, out var major, out var minor) ? new Version(major, minor) : null;
        }

        /// <summary>
        /// The build number that names the release with no particular build, e.g. "20231.0.0.0";
        /// null for Unknown.
        /// </summary>
        public static string GetBuildVersionString(this TableauProductVersion version)
        {
            if (!TryGet(version, out var major, out var minor))
            {
                return null;
            }

            var code = major >= 2000 ? major * 10 + minor : major * 1000 + minor * 100;
            return code.ToString(CultureInfo.InvariantCulture) + ".0.0.0";
        }

        private static TableauProductVersion Find(int major, int minor)
        {
            return Releases.FirstOrDefault(r => r.Major == major && r.Minor == minor).Version;
        }

        private static bool TryGet(TableauProductVersion version, out int major, out int minor)
        {
            foreach (var release in Releases)
            {
                if (release.Version == version)
                {
                    major = release.Major;
                    minor = release.Minor;
                    return true;
                }
            }

            major = minor = 0;
            return false;
        }

        private static decimal ToDecimal(int major, int minor)
        {
            // One decimal place, so 9.0 reads "9.0" rather than "9".
            return new decimal(major * 10 + minor, 0, 0, false, 1);
        }

        /// <summary>
        /// The leading dotted numbers of the text ("2019.2.4 beta" gives 2019, 2, 4); null when the
        /// text does not start with a number.
        /// </summary>
        private static int[] SplitNumbers(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            var numbers = text.Trim().Split(' ')[0].Split('.')
                .TakeWhile(p => int.TryParse(p, NumberStyles.None, CultureInfo.InvariantCulture, out _))
                .Select(p => int.Parse(p, NumberStyles.None, CultureInfo.InvariantCulture))
                .ToArray();
            return numbers.Length == 0 ? null : numbers;
        }
    }
}
