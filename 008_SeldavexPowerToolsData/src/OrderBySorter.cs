/*
 * The primary sort step stores one key selector and a direction and applies them as OrderBy or
 * OrderByDescending to either a query or an in-memory sequence. ThenBySorter derives from it to
 * add later keys, which is why the members are virtual and the key and direction protected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace Seldavex.PowerTools.Data
{
    [DebuggerDisplay("EntitySorter ( orderby {ToString()})")]
    internal class OrderBySorter<TEntity, TKey> : ISorter<TEntity>
    {
        protected Expression<Func<TEntity, TKey>> KeySelector { get; private set; }
        protected ListSortDirection Direction { get; private set; }

        public OrderBySorter(Expression<Func<TEntity, TKey>> keySelector, ListSortDirection direction = ListSortDirection.Ascending)
        {
            if (keySelector == null) throw new ArgumentNullException("keySelector");

            KeySelector = keySelector;
            Direction = direction;
        }

        public override string ToString()
        {
            // Ascending prints only the expression, for example x => x.Name, while descending
            // appends " descending".
            return string.Format("{0}{1}", KeySelector, (Direction == ListSortDirection.Ascending ? string.Empty : " descending"));
        }

        /// <summary>
        /// Changes the stored direction in place, so every later Sort call on this instance uses
        /// the flipped order.
        /// </summary>
        public virtual void Reverse()
        {
            Direction = (Direction == ListSortDirection.Ascending
                            ? ListSortDirection.Descending
                            : ListSortDirection.Ascending);
        }

        public virtual IOrderedQueryable<TEntity> Sort(IQueryable<TEntity> query)
        {
            if (query == null) throw new ArgumentNullException("query");

            return Direction == ListSortDirection.Ascending
                ? query.OrderBy(this.KeySelector)
                : query.OrderByDescending(this.KeySelector);
        }

        public virtual IOrderedEnumerable<TEntity> Sort(IEnumerable<TEntity> collection)
        {
            // The enumerable path compiles the expression to a delegate on each call, while the
            // query path hands the expression tree to the provider.
            if (collection == null) throw new ArgumentNullException("collection");

            return Direction == ListSortDirection.Ascending
                ? collection.OrderBy(this.KeySelector.Compile())
                : collection.OrderByDescending(this.KeySelector.Compile());
        }
    }
}
