/*
 * One custom SQL query: a caption and its query text, both settable.
 */
namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    public interface ICustomSqlQuery
    {
        string Caption { get; set; }
        string QueryText { get; set; }
    }
}
