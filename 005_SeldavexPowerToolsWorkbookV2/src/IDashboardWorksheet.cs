/*
 * A dashboard zone holding a worksheet, reporting whether its title is shown.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardWorksheet : IWorksheetReferenceDashboardZone, IDashboardZone
    {
        bool ShowTitle { get; }
    }
}
