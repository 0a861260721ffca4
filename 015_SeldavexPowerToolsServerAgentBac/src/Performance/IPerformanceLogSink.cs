using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// Writes performance readings to the agent's performance log.
    /// </summary>
    public interface IPerformanceLogSink : IDisposable
    {
        /// <summary>The folder of the performance log files.</summary>
        string Directory { get; }

        /// <summary>Queues the items, repeated for each missed poll time, for writing.</summary>
        void Enqueue(ImmutableArray<PerformanceLogItem> newPerformanceLogItems, IEnumerable<DateTime> missedCollectionTimestampsUtc);
    }
}
