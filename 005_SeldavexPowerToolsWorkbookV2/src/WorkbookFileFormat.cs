namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Format of a workbook file; AutoDetect picks it from the file name or content.
    /// </summary>
    public enum WorkbookFileFormat
    {
        AutoDetect,
        Twb,
        Twbx
    }
}
