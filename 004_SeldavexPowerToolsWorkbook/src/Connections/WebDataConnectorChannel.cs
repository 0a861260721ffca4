namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Web data connectors only use http or https.
    /// </summary>
    public enum WebDataConnectorChannel
    {
        [TableauValue("http")]
        Http,
        [TableauValue("https")]
        Https
    }
}
