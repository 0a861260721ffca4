using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// The items of one poll, when it ran, and the polls skipped since the last one.
    /// </summary>
    public interface IPerformancePollResult<T> : IEnumerable<T>
    {
        DateTime CollectionTimestampUtc { get; }

        IEnumerable<DateTime> MissedCollectionTimestampsUtc { get; }

        int Count { get; }
    }
}
