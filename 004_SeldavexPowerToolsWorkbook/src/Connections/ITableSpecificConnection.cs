/*
 * Connections tied to named tables, giving both the bare names and relation objects whose name
 * parts can be edited.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface ITableSpecificConnection
    {
        IEnumerable<string> GetTableNames();
        IConnectionRelation[] GetTables();
    }
}
