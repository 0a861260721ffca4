/*
 * Reports the version data of a workbook's root element: document version, build version, the
 * product version derived from the build string, and the first document manifest. Each property
 * reads the raw element again on every access.
 */
using System.Linq;
using Seldavex.PowerTools.Versioning;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal sealed class TableauFileVersion : ITableauFileVersion
    {
        private readonly ISeldavexFileRootElement _raw;

        public TableauFileVersion(ISeldavexFileRootElement raw)
        {
            _raw = raw;
        }

        public TableauProductVersion ProductVersion
        {
            get
            {
                // A missing build version reaches the helper as an empty string, never null.
                return SeldavexProductVersionHelper.FromBuildVersion(TableauBuildVersionString());
            }
        }

        public string DocumentVersion
        {
            get
            {
                return _raw.Version.DefaultNonEmptyValue();
            }
        }

        public string BuildVersion
        {
            get
            {
                return _raw.GetBuildVersion();
            }
        }

        public DocumentManifest DocumentManifest
        {
            get
            {
                // Yields null when the root carries no manifest.
                return _raw.DocumentFormatChangeManifest.FirstOrDefault();
            }
        }

        public string TableauBuildVersionString()
        {
            return BuildVersion ?? string.Empty;
        }
    }
}
