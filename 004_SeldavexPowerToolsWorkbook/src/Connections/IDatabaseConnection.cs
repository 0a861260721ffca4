/*
 * Implemented by connections that name a database, settable by callers.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IDatabaseConnection
    {
        string DatabaseName { get; set; }
    }
}
