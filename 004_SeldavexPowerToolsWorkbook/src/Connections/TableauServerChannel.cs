/*
 * Channels for reaching the server, each stored as a lowercase scheme word.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum TableauServerChannel
    {
        [SeldavexValue("http")]
        Http,
        [SeldavexValue("https")]
        Https,
        [SeldavexValue("file")]
        File
    }
}
