/*
 * Holds the outcome of GatewayRequestStatsQuery: either one RequestStatsItem of request and query
 * statistics, or no item.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class GatewayRequestStatsQueryResult
    {
        /// <summary>
        /// Null when the statistics query returned no row, such as for an unknown request id.
        /// </summary>
        public IRequestStats Stats { get; }

        public GatewayRequestStatsQueryResult(IRequestStats item)
        {
            Stats = item;
        }

        public class RequestStatsItem : IRequestStats
        {
            public long TotalRequests { get; set; }

            public long FirstOccurrenceId { get; set; }

            public DateTime? FirstOccurrenceStartUtc { get; set; }

            public long LastOccurrenceId { get; set; }

            public DateTime? LastOccurrenceEndUtc { get; set; }

            public TimeSpan AverageDuration { get; set; }

            public TimeSpan MaxDuration { get; set; }

            public long MaxDurationOccurrenceId { get; set; }

            /// <summary>
            /// Query-duration members are nullable because the matched requests may have no linked
            /// query executions.
            /// </summary>
            public TimeSpan? AverageQueryDuration { get; set; }

            public long? MaxQueryDurationOccurrenceId { get; set; }

            public TimeSpan? MaxQueryDuration { get; set; }
        }
    }
}
