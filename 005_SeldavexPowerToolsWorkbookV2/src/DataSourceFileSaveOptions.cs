/*
 * Save settings holding only the target data source file format.
 */
namespace Seldavex.PowerTools.Workbook.V2;

public struct DataSourceFileSaveOptions
{
    public DataSourceFileFormat FileFormat { get; set; }
}
