namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IWorksheetFieldInstance : IFieldInstance
    {
        IWorksheetDataSource DataSource { get; }
    }
}
