/*
 * Adds a fluent ThenBy to any ISorter that hands off to Sorting.ThenBy, chaining a secondary key
 * with ascending as the default direction.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Seldavex.PowerTools.Data
{
    public static class ISorterExtensions
    {
        public static ISorter<TEntity> ThenBy<TEntity, TKey>(this ISorter<TEntity> previousSorter, Expression<Func<TEntity, TKey>> keySelector, ListSortDirection direction = ListSortDirection.Ascending)
        {
            return Sorting<TEntity>.ThenBy(previousSorter, keySelector, direction);
        }
    }
}
