/*
 * Implemented by connections that keep a user name, readable and settable.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IUserConnection
    {
        string Username { get; set; }
    }
}
