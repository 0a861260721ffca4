/*
 * Immutable list entry describing one data query: its id, text and connection type, when it last
 * started running, and its average duration and row count. The constructor copies each argument
 * into a get-only property without checks, so nullable values stay null if passed as null.
 */
using System;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class TableauDataQueryListItem : ITableauDataQueryListItem
    {
        public TableauDataQueryListItem( long queryId, DateTime? lastExecutionStartTimeUtc, IDisplayableConnectionType connectionType, string queryText,
            decimal? averageDuration, long? averageRowCount)
        {
            QueryId = queryId;
            LastExecutionStartTimeUtc = lastExecutionStartTimeUtc;
            ConnectionType = connectionType;
            QueryText = queryText;
            AverageDuration = averageDuration;
            AverageRowCount = averageRowCount;
        }

        public long QueryId { get; }
        public DateTime? LastExecutionStartTimeUtc { get; }
        public IDisplayableConnectionType ConnectionType { get; }
        public string QueryText { get; }
        public decimal? AverageDuration { get; }
        public long? AverageRowCount { get; }
    }
}
