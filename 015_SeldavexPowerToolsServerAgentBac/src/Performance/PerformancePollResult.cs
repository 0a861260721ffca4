/*
 * Immutable snapshot of one poll: its collection time, the distinct earlier times that were
 * missed, and the non-null items. The constructor copies the items into an array, so later changes
 * to the source do not show, and null arguments become empty sequences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    public struct PerformancePollResult<T> : IPerformancePollResult<T>
    {
        private readonly IEnumerable<T> _items;

        public DateTime CollectionTimestampUtc { get; }
        public IEnumerable<DateTime> MissedCollectionTimestampsUtc { get; }

        /// <summary>
        /// The cast routes the params array to the IEnumerable overload; calling with no items
        /// gives an empty result.
        /// </summary>
        public PerformancePollResult(DateTime collectionTimestampUtc, IEnumerable<DateTime> missedCollectionTimestampsUtc, params T[] items)
            : this(collectionTimestampUtc, missedCollectionTimestampsUtc, (IEnumerable<T>)items)
        {
        }

        public PerformancePollResult(DateTime collectionTimestampUtc, IEnumerable<DateTime> missedCollectionTimestampsUtc, IEnumerable<T> items)
        {
            CollectionTimestampUtc = collectionTimestampUtc;
            // Distinct is lazy, so it is re-evaluated against the given sequence each time
            // MissedCollectionTimestampsUtc is enumerated.
            MissedCollectionTimestampsUtc = (missedCollectionTimestampsUtc ?? Enumerable.Empty<DateTime>()).Distinct();
            _items = (items?.Where(x => x != null) ?? Enumerable.Empty<T>()).ToArray();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public int Count => _items.Count();
    }
}
