/*
 * A secondary sort step that wraps the previous sorter in a chain. Sorting first runs the previous
 * step, then applies this key with ThenBy or ThenByDescending, so a chain of any length unrolls
 * outward from its first OrderBy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace Seldavex.PowerTools.Data
{
    [DebuggerDisplay("EntitySorter ( OrderBy: {ToString()})")]
    internal class ThenBySorter<TEntity, TKey> : OrderBySorter<TEntity, TKey>
    {
        private readonly ISorter<TEntity> _previousSorter;

        public ThenBySorter(ISorter<TEntity> previousSorter, Expression<Func<TEntity, TKey>> keySelector, ListSortDirection direction = ListSortDirection.Ascending)
            : base(keySelector, direction)
        {
            _previousSorter = previousSorter ?? throw new ArgumentNullException(nameof(previousSorter));
        }

        public override string ToString()
        {
            // Prints the whole chain in order, for example x => x.Name, x => x.Id descending.
            return _previousSorter.ToString() + ", " + base.ToString();
        }

        public override void Reverse()
        {
            // Reversal flips every step back to the first, so the whole ordering inverts, not just
            // this key.
            _previousSorter.Reverse();
            base.Reverse();
        }

        public override IOrderedQueryable<TEntity> Sort(IQueryable<TEntity> query)
        {
            if (query == null) throw new ArgumentNullException(nameof(query));

            // The previous sorter returns an ordered query, which ThenBy requires; without it the
            // later key could not be added.
            var sortedQuery = _previousSorter.Sort(query);
            return Direction == ListSortDirection.Ascending
                ? sortedQuery.ThenBy(this.KeySelector)
                : sortedQuery.ThenByDescending(this.KeySelector);
        }

        public override IOrderedEnumerable<TEntity> Sort(IEnumerable<TEntity> collection)
        {
            if (collection == null) throw new ArgumentNullException(nameof(collection));

            var sortedCollection = _previousSorter.Sort(collection);
            return Direction == ListSortDirection.Ascending
                ? sortedCollection.ThenBy(this.KeySelector.Compile())
                : sortedCollection.ThenByDescending(this.KeySelector.Compile());
        }
    }
}
