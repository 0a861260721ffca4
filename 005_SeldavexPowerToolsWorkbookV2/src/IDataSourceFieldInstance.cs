/*
 * A field instance that also tells which datasource it belongs to.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSourceFieldInstance : IFieldInstance
    {
        IDataSource DataSource { get; }
    }
}
