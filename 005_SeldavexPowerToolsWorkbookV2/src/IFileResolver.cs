namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Maps a file name used by a data source to the packaged or local file that holds it.
    /// </summary>
    public interface IFileResolver
    {
        string Resolve(string fileName);
    }
}
