namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// A data source as one worksheet uses it.
    /// </summary>
    public interface IWorksheetDataSource
    {
        bool IsPrimary { get; }

        IWorksheet Worksheet { get; }

        IWorksheetFieldInstanceCollection FieldInstances { get; }

        string Name { get; }

        string Caption { get; }

        IDataSource GetDataSource();
    }
}
