/*
 * Returns the shared importer, refusing product versions below the supported minimum unless
 * unknown versions are explicitly allowed.
 */
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    internal static class DataSourceImporterFactory
    {
        public static DataSourceImporter Get(TableauProductVersion productVersion, bool allowUnknownProductVersions)
        {
            // With allowUnknownProductVersions true, no version is rejected.
            if (!allowUnknownProductVersions && productVersion < SeldavexProductVersionHelper.Minimum)
            {
                throw new FeatureNotSupportedException("Can't import data sources into unsupported workbook versions.");
            }
            return DataSourceImporter.Instance;
        }
    }
}
