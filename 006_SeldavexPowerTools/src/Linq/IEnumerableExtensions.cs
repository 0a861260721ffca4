using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Seldavex.PowerTools.Linq
{
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Sorts a collection by a property by name.
        /// </summary>
        /// <typeparam name="TEntity">The collection generic type.</typeparam>
        /// <param name="collection">The collection to sort.</param>
        /// <param name="propertyName">The name of the property to sort by.</param>
        /// <returns>The sorted collection.</returns>
        public static IOrderedEnumerable<TEntity> OrderBy<TEntity>(this IEnumerable<TEntity> collection, string propertyName)
        {
            return OrderBy(collection, propertyName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Sorts a collection by a property by name.
        /// </summary>
        /// <typeparam name="TEntity">The collection generic type.</typeparam>
        /// <param name="collection">The collection to sort.</param>
        /// <param name="propertyName">The name of the property to sort by.</param>
        /// <param name="direction">The ascending or descending direction to sort by.</param>
        /// <returns>The sorted collection.</returns>
        public static IOrderedEnumerable<TEntity> OrderBy<TEntity>(this IEnumerable<TEntity> collection, string propertyName, ListSortDirection direction = ListSortDirection.Ascending)
        {
            // Null and blank names are rejected before reflection so the error names the argument
            // instead of surfacing as a missing property.
            Guard.AgainstNull(collection, nameof(collection));
            Guard.AgainstNullEmptyOrWhiteSpace(propertyName, nameof(propertyName));

            var type = typeof(TEntity);
            // GetProperty is case-sensitive and finds only public properties, and it throws
            // instead of returning null when the name is ambiguous.
            var property = type.GetProperty(propertyName);

            // Failing here makes a bad name throw at call time instead of on first enumeration.
            if (property == null)
            {
                throw new ArgumentException($"No property {propertyName} was found for type {type.Name}.");
            }

            // The property is looked up once here, but GetValue runs per item each time the result
            // is enumerated. Values are compared with the default comparer for object, so mixed or
            // non-comparable property types fail only during enumeration.
            return direction == ListSortDirection.Descending ? collection.OrderByDescending(x => property.GetValue(x, null)) : collection.OrderBy(x => property.GetValue(x, null));
        }

        /// <summary>
        /// Sorts a collection by a property by name.
        /// </summary>
        /// <typeparam name="TEntity">The collection generic type.</typeparam>
        /// <param name="collection">The collection to sort.</param>
        /// <param name="propertyName">The name of the property to sort by.</param>
        /// <returns>The sorted collection.</returns>
        public static IOrderedEnumerable<TEntity> OrderByDescending<TEntity>(this IEnumerable<TEntity> collection, string propertyName)
        {
            return OrderBy(collection, propertyName, ListSortDirection.Descending);
        }

        /// <summary>
        /// Sorts a pre-sorted collection by propery by name.
        /// </summary>
        /// <typeparam name="TEntity">The collection generic type.</typeparam>
        /// <param name="collection">The collection to sort.</param>
        /// <param name="propertyName">The name of the property to sort by.</param>
        /// <returns>The sorted collection.</returns>
        public static IOrderedEnumerable<TEntity> ThenBy<TEntity>(this IOrderedEnumerable<TEntity> collection, string propertyName)
        {
            return ThenBy(collection, propertyName, ListSortDirection.Ascending);
        }
        
        /// <summary>
        /// Sorts a pre-sorted collection by propery by name.
        /// </summary>
        /// <typeparam name="TEntity">The collection generic type.</typeparam>
        /// <param name="collection">The collection to sort.</param>
        /// <param name="propertyName">The name of the property to sort by.</param>
        /// <param name="direction">The ascending or descending direction to sort by.</param>
        /// <returns>The sorted collection.</returns>
        public static IOrderedEnumerable<TEntity> ThenBy<TEntity>(this IOrderedEnumerable<TEntity> collection, string propertyName, ListSortDirection direction = ListSortDirection.Ascending)
        {
            Guard.AgainstNull(collection, nameof(collection));
            Guard.AgainstNullEmptyOrWhiteSpace(propertyName, nameof(propertyName));

            var type = typeof(TEntity);
            var property = type.GetProperty(propertyName);

            if (property == null)
            {
                throw new ArgumentException($"No property {propertyName} was found for type {type.Name}.");
            }

            // Keeps the existing ordering as the primary key and only breaks ties with this
            // property.
            return direction == ListSortDirection.Descending ? collection.ThenByDescending(x => property.GetValue(x, null)) : collection.ThenBy(x => property.GetValue(x, null));
        }

        /// <summary>
        /// Sorts a pre-sorted collection by propery by name.
        /// </summary>
        /// <typeparam name="TEntity">The collection generic type.</typeparam>
        /// <param name="collection">The collection to sort.</param>
        /// <param name="propertyName">The name of the property to sort by.</param>
        /// <returns>The sorted collection.</returns>
        public static IOrderedEnumerable<TEntity> ThenByDescending<TEntity>(this IOrderedEnumerable<TEntity> collection, string propertyName)
        {
            return ThenBy(collection, propertyName, ListSortDirection.Descending);
        }

        /// <summary>
        /// Executes an action on all items in an enumerable.
        /// </summary>
        /// <typeparam name="TEntity">The collection generic type.</typeparam>
        /// <param name="collection">The collection to loop through.</param>
        /// <param name="action">The action to perform.</param>
        public static void ForAll<TEntity>(this IEnumerable<TEntity>? collection, Action<TEntity> action)
        {
            // A null collection or action is silently a no-op instead of an error, unlike the
            // sorting methods.
            if (collection == null || action == null)
            {
                return;
            }

            // Enumerates the source once; a lazy query is executed here, and an exception from the
            // action stops the loop with earlier items already processed.
            foreach (var item in collection)
            {
                action(item);
            }
        }
        
        /// <summary>
        /// Does a full outter join between two enumerables.
        /// </summary>
        /// <typeparam name="TLeft">The left enumerable type.</typeparam>
        /// <typeparam name="TRight">The right enumerable type.</typeparam>
        /// <param name="left">The left enumerable.</param>
        /// <param name="right">The right enumerable.</param>
        /// <param name="comparer">The comparer for the two types to find matching records.</param>
        /// <returns>The joined enumerable.</returns>
        /// <exception cref="ArgumentNullException">Thrown if comparer is null.</exception>
        public static IEnumerable<JoinItem<TLeft, TRight>> FullJoin<TLeft, TRight>(this IEnumerable<TLeft>? left, IEnumerable<TRight>? right, Func<TLeft, TRight, bool> comparer)
        {
            // Only the comparer is required; the sides may be null.
            if (comparer == null)
            {
                throw new ArgumentNullException(nameof(comparer));
            }

            // A null side is treated as empty, so a null left gives only right-unmatched rows and
            // both null gives an empty result.
            left = left ?? Enumerable.Empty<TLeft>();
            right = right ?? Enumerable.Empty<TRight>();

            // Each left item yields one row per matching right item, or a single row with a
            // default right side when nothing matches. Comparer runs left-count times right-count,
            // so for 100 by 200 items that is 20,000 calls.
            var left2 = left.SelectMany(leftItem => right.Where(rightItem => comparer.Invoke(leftItem, rightItem))
                .Select(rightItem => new JoinItem<TLeft, TRight>(leftItem, rightItem))
                .DefaultIfEmpty(new JoinItem<TLeft, TRight>(leftItem, default)));

            // Same pass from the right side, so matched pairs show up in both halves and unmatched
            // right items get a default left side.
            var right2 = right.SelectMany(rightItem => left.Where(leftItem => comparer.Invoke(leftItem, rightItem))
                .Select(leftItem => new JoinItem<TLeft, TRight>(leftItem, rightItem))
                .DefaultIfEmpty(new JoinItem<TLeft, TRight>(default, rightItem)));

            // Union drops pairs already yielded from the left pass, which only works if JoinItem
            // compares by its two values; without that, every matched pair would appear twice.
            // Union also collapses duplicate source items that form identical rows.
            return left2.Union(right2);
        }

        /// <summary>
        /// Does a full outter join between two enumerables.
        /// </summary>
        /// <typeparam name="TItem">The item type.</typeparam>
        /// <param name="left">The left enumerable.</param>
        /// <param name="right">The right enumerable.</param>
        /// <param name="comparer">The optional equality comparer for comparing the enumerables.</param>
        /// <returns>The joined enumerable.</returns>
        public static IEnumerable<JoinItem<TItem, TItem>> FullJoin<TItem>(this IEnumerable<TItem>? left, IEnumerable<TItem>? right, IEqualityComparer<TItem>? comparer = null)
        {
            // Falls back to the default equality for the type, so reference types without
            // overridden Equals match only the same instance.
            var equalityComparer = comparer ?? EqualityComparer<TItem>.Default;
            // Delegates to the predicate join, which carries the same quadratic cost.
            return left.FullJoin(right, (l, r) => equalityComparer.Equals(l, r));
        }
    }
}
