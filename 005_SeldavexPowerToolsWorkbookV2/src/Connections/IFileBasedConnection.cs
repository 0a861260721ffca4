namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// A connection to one data file; the file is found through the data source's file resolver.
    /// </summary>
    public interface IFileBasedConnection
    {
        string FileName { get; set; }
    }
}
