/*
 * Implemented by connections that name a server, readable and settable.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IServerNameConnection
    {
        string Server { get; set; }
    }
}
