/*
 * Load settings for a data source file, held in a struct and so copied on assignment.
 */
namespace Seldavex.PowerTools.Workbook.V2;

public struct DataSourceFileLoadOptions
{
    public DataSourceFileFormat FileFormat { readonly get; set; }

    public string FileName { readonly get; set; }

    public PackagedFileLoadMode PackagedFileMode { readonly get; set; }

    /// <summary>
    /// Null means this instance never assigned a value, so the getter falls back to the
    /// application-wide AppSettings value.
    /// </summary>
    private bool? _allowUnknownProductVersions;

    public bool AllowUnknownProductVersions
    {
        get => _allowUnknownProductVersions ?? AppSettings.AllowUnknownProductVersions;
        set => _allowUnknownProductVersions = value;
    }
}
