using System;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// One execution of a data query as shown in lists, with the start and end always present.
    /// </summary>
    public interface ITableauDataQueryExecutionListItem {
        long QueryExecutionId { get; }

        DateTime StartTimestampUtc { get; }

        DateTime EndTimestampUtc { get; }

        string Username { get; }

        string Workbook { get; }

        ITableauContainer Container { get; }

        string Site { get; }

        /// <summary>
        /// Row count and duration describe this single execution, not the query across all runs.
        /// </summary>
        long RowCount { get; }

        TimeSpan Duration { get; }
    }
}
