/*
 * Returns the shared exporter, refusing workbook document versions below the supported minimum
 * unless unknown versions are explicitly allowed.
 */
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    internal static class DataSourceExporterFactory
    {
        public static DataSourceExporter Get(TableauDocumentVersion documentVersion, bool allowUnknownDocumentVersions)
        {
            // With allowUnknownDocumentVersions true, no version is rejected.
            if (!allowUnknownDocumentVersions && documentVersion < TableauDocumentVersionHelper.Minimum)
            {
                throw new FeatureNotSupportedException("Can't export data sources from unsupported workbook versions.");
            }
            return DataSourceExporter.Instance;
        }
    }
}
