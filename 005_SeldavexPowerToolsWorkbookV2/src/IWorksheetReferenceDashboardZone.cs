namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// A dashboard zone that shows or refers to one worksheet.
    /// </summary>
    public interface IWorksheetReferenceDashboardZone : IDashboardZone
    {
        string WorksheetName { get; }

        IWorksheet GetWorksheet();
    }
}
