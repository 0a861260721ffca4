/*
 * Entry points for building sorters for one entity type. OrderBy starts a chain with an
 * OrderBySorter, and ThenBy wraps an existing sorter in a ThenBySorter so the new key orders only
 * rows that tie. Arguments are checked here before the internal types are created.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Seldavex.PowerTools.Data
{
    public static class Sorting<TEntity>
    {
        public static ISorter<TEntity> OrderBy<TKey>(
            Expression<Func<TEntity, TKey>> keySelector, ListSortDirection direction = ListSortDirection.Ascending)
        {
            if (keySelector == null) throw new ArgumentNullException(nameof(keySelector));

            return new OrderBySorter<TEntity, TKey>(keySelector, direction);
        }

        public static ISorter<TEntity> ThenBy<TKey>(
            ISorter<TEntity> previousSorter,
            Expression<Func<TEntity, TKey>> keySelector, ListSortDirection direction = ListSortDirection.Ascending)
        {
            if (previousSorter == null) throw new ArgumentNullException(nameof(previousSorter));
            if (keySelector == null) throw new ArgumentNullException(nameof(keySelector));

            return new ThenBySorter<TEntity, TKey>(previousSorter, keySelector, direction);
        }
    }
}
