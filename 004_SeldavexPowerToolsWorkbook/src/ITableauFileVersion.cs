using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Document version and manifest of a file.
    /// </summary>
    public interface ITableauDocumentVersionInfo
    {
        string DocumentVersion { get; }
        DocumentManifest DocumentManifest { get; }
    }

    // This is specifically for workbooks but presumably a data source or other Tableau
    // files could support version info, too.
    public interface ITableauFileVersion : ITableauDocumentVersionInfo, ITableauBuildVersionProvider
    {
        TableauProductVersion ProductVersion { get; }
        string BuildVersion { get; }
    }
}
