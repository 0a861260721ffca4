namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// The analysis settings of a worksheet.
    /// </summary>
    public interface IWorksheetAnalysis
    {
    }
}
