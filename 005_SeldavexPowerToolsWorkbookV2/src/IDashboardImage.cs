/*
 * A dashboard image zone whose URL and file name can both be changed.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardImage : IDashboardZone
    {
        string Url { get; set; }

        string FileName { get; set; }
    }
}
