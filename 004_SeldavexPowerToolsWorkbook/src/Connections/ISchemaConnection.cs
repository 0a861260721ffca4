/*
 * Implemented by connections that name a database schema, settable by callers.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface ISchemaConnection
    {
        string Schema { get; set; }
    }
}
