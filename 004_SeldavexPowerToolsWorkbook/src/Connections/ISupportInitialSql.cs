/*
 * Implemented by connections holding initial SQL text, readable and settable.
 */
namespace Seldavex.PowerTools.Workbook.Connections;

public interface ISupportInitialSql
{
    string InitialSql { get; set; }
}
