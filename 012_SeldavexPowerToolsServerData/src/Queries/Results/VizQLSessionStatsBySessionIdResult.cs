/*
 * Holds request and query duration statistics for one VizQL session. Each group of average,
 * maximum and id is kept only when the matching max-duration id is supplied.
 */
using System;

using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    public class VizQLSessionStatsBySessionIdResult
    {
        public TimeSpan? AverageRequestDuration { get; set; }
        public TimeSpan? MaxRequestDuration { get; set; }
        public long? MaxRequestDurationId { get; set; }
        public TimeSpan? AverageQueryDuration { get; set; }
        public TimeSpan? MaxQueryDuration { get; set; }
        public long? MaxQueryDurationId { get; set; }

        public VizQLSessionStatsBySessionIdResult(
            TimeSpan? avgRequestDuration,
            TimeSpan? maxRequestDuration,
            long? maxRequestDurationId,
            TimeSpan? avgQueryDuration,
            TimeSpan? maxQueryDuration,
            long? maxQueryDurationId
        ) {
            // When this id is null, all three request properties stay null even if durations were
            // passed, so a null id means the session has no request data.
            if(maxRequestDurationId != null) {
                this.AverageRequestDuration = avgRequestDuration;
                this.MaxRequestDuration = maxRequestDuration;
                // The id passes through AgainstNumbersLessThanOrEqualToZero before it is stored.
                // The query group below is guarded the same way.
                this.MaxRequestDurationId = maxRequestDurationId.Value.AgainstNumbersLessThanOrEqualToZero(nameof(maxRequestDurationId));
            }

            if(maxQueryDurationId != null) {
                this.AverageQueryDuration = avgQueryDuration;
                this.MaxQueryDuration = maxQueryDuration;
                this.MaxQueryDurationId = maxQueryDurationId.Value.AgainstNumbersLessThanOrEqualToZero(nameof(maxQueryDurationId));
            }
        }
    }
}
