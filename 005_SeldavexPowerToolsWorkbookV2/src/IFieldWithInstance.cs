namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// A field, the data source it belongs to and the instance of it a zone refers to.
    /// </summary>
    public interface IFieldWithInstance
    {
        IDataSource DataSource { get; }

        IFieldInfo Field { get; }

        IFieldInstance FieldInstance { get; }
    }
}
