/*
 * Implemented by connections that keep a password, readable and settable.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IPasswordProtectedConnection
    {
        string Password { get; set; }
    }
}
