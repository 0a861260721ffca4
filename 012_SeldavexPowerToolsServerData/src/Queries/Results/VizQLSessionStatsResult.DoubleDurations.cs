/*
 * Session statistics result mapped to vizqlsessionstatsresult; every duration is a double
 * precision column, and every member except TotalSessions is nullable.
 */
namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    public class VizQLSessionStatsResult
    {

        public double? MaxQueryDuration { get; set; }

        public long? MaxQueryDurationId { get; set; }


        public double? MaxRequestDuration { get; set; }

        public long? MaxRequestDurationId { get; set; }
        public long? TotalQueries { get; set; }

        public double? TotalQueryTime { get; set; }

        public double? TotalRequestDuration { get; set; }

        public long? TotalRequests { get; set; }

        /// <summary>
        /// The only non-nullable member, so the query must always supply a value for it.
        /// </summary>
        public long TotalSessions { get; set; }
    }
}
