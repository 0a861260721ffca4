namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class WorkbookDataSources
    {
    }
}
