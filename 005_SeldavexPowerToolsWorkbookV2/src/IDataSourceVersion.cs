namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSourceVersion
    {
        /// <summary>
        /// Gets a string representing the format version of the data source, i.e. "2.0".
        /// </summary>
        string DocumentVersion { get; }
    }
}
