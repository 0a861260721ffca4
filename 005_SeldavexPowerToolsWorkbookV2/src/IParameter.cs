namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// A workbook parameter (a field of the Parameters data source).
    /// </summary>
    public interface IParameter : IDataSourceField
    {
    }
}
