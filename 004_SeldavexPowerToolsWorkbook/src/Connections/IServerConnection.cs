/*
 * Adds an optional, nullable port to a server-name connection.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IServerConnection : IServerNameConnection
    {
        int? Port { get; set; }
    }
}
