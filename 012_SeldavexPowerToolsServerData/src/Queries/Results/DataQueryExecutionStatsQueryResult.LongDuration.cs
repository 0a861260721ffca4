/*
 * Result row of data query execution statistics; the model maps it to
 * dataqueryexecutionstatsqueryresult without declaring a key.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    public class DataQueryExecutionStatsQueryResult
    {
        public long ExecutionCount { get; set; }

        public DateTime FirstExecutionStartTimestampUtc { get; set; }

        public DateTime LastExecutionEndTimestampUtc { get; set; }

        /// <summary>
        /// Stored as bigint, unlike the double durations in the VizQL session results.
        /// </summary>
        public long MaxDuration { get; set; }

        public long MaxDurationExecutionId { get; set; }

        public long MaxResultCount { get; set; }

        public long MaxResultCountExecutionId { get; set; }
    }
}
