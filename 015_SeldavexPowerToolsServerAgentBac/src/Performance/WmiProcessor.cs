using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// Turns the snapshots of a poll into performance log items and hands them, with the missed poll times, to the sink.
    /// </summary>
    internal abstract class WmiProcessor<TSnapshot> : IPerformanceProcessor<TSnapshot>
    {
        private readonly IPerformanceLogSink _perfLog;

        protected WmiProcessor(IPerformanceLogSink perfLog, ILogger log)
        {
            _perfLog = Guard.AgainstNull(perfLog, nameof(perfLog));
            Log = Guard.AgainstNull(log, nameof(log));
        }

        protected ILogger Log { get; }

        /// <summary>The log items of the snapshots taken at <paramref name="collectionTime"/>.</summary>
        protected abstract IEnumerable<PerformanceLogItem> CreateLogItems(DateTime collectionTime, IEnumerable<TSnapshot> snapshots);

        public void Enqueue(IPerformancePollResult<TSnapshot> result)
        {
            Guard.AgainstNull(result, nameof(result));
            var items = CreateLogItems(result.CollectionTimestampUtc, result).ToImmutableArray();
            if (items.Length > 0)
            {
                _perfLog.Enqueue(items, result.MissedCollectionTimestampsUtc);
            }
        }

        /// <summary>Used part of a total, in percent; null when the total is not known.</summary>
        protected static decimal? Percent(decimal part, decimal total) => total > 0 ? Math.Round(part * 100m / total, 2) : null;
    }
}
