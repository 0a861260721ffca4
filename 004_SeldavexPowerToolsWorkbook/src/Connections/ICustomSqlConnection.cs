/*
 * Implemented by connections that carry custom SQL, returning their queries as a read-only list.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface ICustomSqlConnection
    {
        IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries();
    }
}
