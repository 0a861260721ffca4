using System;
using System.Linq;

namespace Seldavex.PowerTools.Versioning
{
    /// <summary>
    /// Maps document versions to and from their attribute text and the product versions that
    /// write them. Every release from 2018.1 on writes "18.1".
    /// </summary>
    public static class TableauDocumentVersionHelper
    {
        private static readonly (TableauDocumentVersion Version, string Text)[] Versions =
        {
            (TableauDocumentVersion.TS83, "8.3"),
            (TableauDocumentVersion.TS90, "9.0"),
            (TableauDocumentVersion.TS91, "9.1"),
            (TableauDocumentVersion.TS92, "9.2"),
            (TableauDocumentVersion.TS93, "9.3"),
            (TableauDocumentVersion.TS100, "10.0"),
            (TableauDocumentVersion.TS101, "10.1"),
            (TableauDocumentVersion.TS102, "10.2"),
            (TableauDocumentVersion.TS103, "10.3"),
            (TableauDocumentVersion.TS104, "10.4"),
            (TableauDocumentVersion.TS105, "10.5"),
            (TableauDocumentVersion.TS181, "18.1"),
            (TableauDocumentVersion.TS203, "20.3.0"),
        };

        public const TableauDocumentVersion Minimum = TableauDocumentVersion.TS83;

        /// <summary>
        /// The newest version that a known product version writes.
        /// </summary>
        public const TableauDocumentVersion Latest = TableauDocumentVersion.TS181;

        /// <summary>
        /// From this version on, extract update times pad the hour to two digits.
        /// </summary>
        public const TableauDocumentVersion ver_20_3_0 = TableauDocumentVersion.TS203;

        /// <summary>
        /// The version a product writes: 9.2 writes "9.2", 2018.1 and later write "18.1"; Unknown
        /// for an unknown product version.
        /// </summary>
        public static TableauDocumentVersion FromTableauProductVersion(TableauProductVersion productVersion)
        {
            if (productVersion == TableauProductVersion.Unknown)
            {
                return TableauDocumentVersion.Unknown;
            }

            if (productVersion >= TableauProductVersion.TwentyNineteen)
            {
                return TableauDocumentVersion.TS181;
            }

            return FromTableauDocumentVersion(productVersion.GetProductVersionString());
        }

        /// <summary>
        /// "18.1" gives TS181, "20.3" and "20.3.0" give TS203; other text gives Unknown.
        /// </summary>
        public static TableauDocumentVersion FromTableauDocumentVersion(this string documentVersion)
        {
            if (!Version.TryParse(documentVersion?.Trim(), out var parsed))
            {
                return TableauDocumentVersion.Unknown;
            }

            return Versions.FirstOrDefault(v => SameVersion(Version.Parse(v.Text), parsed)).Version;
        }

        /// <summary>
        /// The attribute text, e.g. "18.1"; null for Unknown.
        /// </summary>
        public static string GetTableauDocumentVersion(this TableauDocumentVersion documentVersion)
        {
            return Versions.FirstOrDefault(v => v.Version == documentVersion).Text;
        }

        private static bool SameVersion(Version x, Version y)
        {
            return x.Major == y.Major && x.Minor == y.Minor && Math.Max(x.Build, 0) == Math.Max(y.Build, 0);
        }
    }
}
