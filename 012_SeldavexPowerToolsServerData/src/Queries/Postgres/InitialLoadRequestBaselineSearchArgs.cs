using System;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    /// <summary>
    /// ViewId must not be zero, and the timestamp must not be the default DateTime.
    /// </summary>
    public class InitialLoadRequestBaselineSearchArgs
    {
        /// <summary>
        /// Both checks run here, so every search built from these args has real values to bind.
        /// </summary>
        public InitialLoadRequestBaselineSearchArgs(long viewId, DateTime requestTimestampUtc)
        {
            ViewId = Guard.AgainstNumbersEqualToZero(viewId, nameof(viewId));
            RequestTimestampUtc = Guard.AgainstDefaultValue(requestTimestampUtc, nameof(requestTimestampUtc));
        }

        /// <summary>
        /// Gets the ID of the view of interest.
        /// </summary>
        public long ViewId { get; }

        /// <summary>
        /// Gets the UTC timestamp of the event in question that is after the baseline of interest was created.
        /// </summary>
        public DateTime RequestTimestampUtc { get; }
    }
}
