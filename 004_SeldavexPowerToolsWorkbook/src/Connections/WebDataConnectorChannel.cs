/*
 * Protocol choices, stored as http or https; Http is zero.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum WebDataConnectorChannel
    {
        [SeldavexValue("http")]
        Http,
        [SeldavexValue("https")]
        Https
    }
}
