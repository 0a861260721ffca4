/*
 * Holds aggregate statistics over a set of data query executions: the largest result count and
 * longest duration with their execution ids, the overall time span, and the execution count.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    public sealed class DataQueryExecutionStatsQueryResult
    {
        public long MaxResultCount { get; set; }
        public long MaxResultCountExecutionId { get; set; }
        public TimeSpan MaxDuration { get; set; }
        public long MaxDurationExecutionId { get; set; }
        public DateTime FirstExecutionStartTimestampUtc { get; set; }
        public DateTime LastExecutionEndTimestampUtc { get; set; }
        public long ExecutionCount { get; set; }
    }
}
