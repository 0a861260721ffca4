/*
 * Read-only list row for a data query. It holds the query id, text and connection type, its last
 * execution start time, and a nullable average duration and average row count.
 */
using System;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITableauDataQueryListItem {
        long QueryId { get; }

        DateTime? LastExecutionStartTimeUtc { get; }
        
        IDisplayableConnectionType ConnectionType { get; }

        string QueryText { get; }

        decimal? AverageDuration { get; }

        long? AverageRowCount { get; }
    }
}
