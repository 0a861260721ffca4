/*
 * Implemented by connections that keep an OAuth instance address.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IOAuthConnection
    {
        string InstanceUrl { get; set; }
    }
}
