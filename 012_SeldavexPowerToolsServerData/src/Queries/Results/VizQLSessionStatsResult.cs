/*
 * Holds VizQL session totals and maxima, and derives average query and request durations from the
 * stored totals on each read.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    public class VizQLSessionStatsResult
    {
        public long TotalSessions { get; set; }
        public long? MaxRequestDurationId { get; set; }
        public TimeSpan? MaxRequestDuration { get; set; }
        public long? MaxQueryDurationId { get; set; }
        public TimeSpan? MaxQueryDuration { get; set; }
        public long? TotalQueries { get; set; }
        public double? TotalQueryTime { get; set; }
        public long? TotalRequests { get; set; }
        public double? TotalRequestDuration { get; set; }

        /// <summary>
        /// Yields null when a total is missing or zero, which also avoids dividing by zero. For
        /// example, TotalQueryTime 12.5 and TotalQueries 5 give 2.5, while a time of 0 gives null
        /// rather than 0.
        /// </summary>
        public double? AvgQueryDuration => (this.TotalQueries == null || this.TotalQueryTime == null || this.TotalQueries == 0 || this.TotalQueryTime == 0) ? null : (double) this.TotalQueryTime / this.TotalQueries;
        public double? AvgRequestDuration => (this.TotalRequests == null || this.TotalRequestDuration == null || this.TotalRequests == 0 || this.TotalRequestDuration == 0) ? null : (double) this.TotalRequestDuration / this.TotalRequests;
    }
}
