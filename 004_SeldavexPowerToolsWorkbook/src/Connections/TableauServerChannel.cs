namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// File is a local channel next to the web protocols.
    /// </summary>
    public enum TableauServerChannel
    {
        [TableauValue("http")]
        Http,
        [TableauValue("https")]
        Https,
        [TableauValue("file")]
        File
    }
}
