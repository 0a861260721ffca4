using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    internal static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null) throw new ArgumentNullException(nameof(collection));
            if (items == null) throw new ArgumentNullException(nameof(items));

            // Materialized first, so adding a collection's own items to it does not fail.
            foreach (var item in items.ToList())
                collection.Add(item);
        }

        public static IEnumerable<T> ExceptNulls<T>(this IEnumerable<T> items) where T : class
        {
            if (items == null)
                return Enumerable.Empty<T>();

            return items.Where(x => x != null);
        }

        /// <summary>
        /// The top item, or null when the stack is empty.
        /// </summary>
        public static T TryPeek<T>(this Stack<T> stack) where T : class
        {
            if (stack == null) throw new ArgumentNullException(nameof(stack));

            return stack.Count > 0 ? stack.Peek() : null;
        }
    }
}
