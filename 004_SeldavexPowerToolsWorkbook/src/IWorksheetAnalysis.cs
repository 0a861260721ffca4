/*
 * Settable flags for where totals sit and whether row grand totals show.
 */
namespace Seldavex.PowerTools.Workbook
{
    public interface IWorksheetAnalysis
    {
        bool ColumnTotalsOnTop { get; set; }
        bool RowTotalsOnLeft { get; set; }
        bool ShowRowGrandTotals { get; set; }
    }
}
