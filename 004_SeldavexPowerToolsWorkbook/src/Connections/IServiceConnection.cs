/*
 * Implemented by connections that name a service, readable and settable.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IServiceConnection
    {
        string Service { get; set; }
    }
}
