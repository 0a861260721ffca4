namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// One use of a field (column instance) on a shelf or in a data source.
    /// </summary>
    public interface IFieldInstance
    {
        string Name { get; }

        string FieldName { get; }

        FieldAggregationType Aggregation { get; }

        bool IsGenerated { get; }

        string GetCaption();

        IFieldInfo GetFieldInfo();

        IDataSourceField GetField();

        IDataSourceSet GetSet();
    }
}
