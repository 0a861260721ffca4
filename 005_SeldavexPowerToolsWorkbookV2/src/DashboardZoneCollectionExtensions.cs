using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Provides extension methods for <see cref="IDashboardZoneCollection"/>.
    /// </summary>
    public static class DashboardZoneCollectionExtensions
    {
        /// <summary>
        /// Gets all descendant zones of of particular type, recursively.
        /// </summary>
        /// <typeparam name="TZone">Type of zone</typeparam>
        public static IEnumerable<TZone> DescendantsOfType<TZone>(this IDashboardZoneCollection collection)
            where TZone : IDashboardZone
        {
            // Checked here so a null collection fails at once rather than when the result is
            // enumerated.
            Guard.AgainstNull(collection, "collection");

            // Filters the full depth-first walk, so matching zones at every nesting level are
            // returned in document order.
            return collection.Descendants().OfType<TZone>();
        }

        /// <summary>
        /// Gets all zones of the collection and their descendants, recursively.
        /// </summary>
        public static IEnumerable<IDashboardZone> Descendants(this IDashboardZoneCollection collection)
        {
            // Being an iterator, this guard runs only when enumeration starts, not at the call.
            Guard.AgainstNull(collection, "collection");

            // Depth-first: each zone is yielded before its children, and all of a zone's subtree
            // comes before its next sibling.
            foreach (var item in collection)
            {
                foreach (var itemChild in item.SelfAndDescendants())
                {
                    yield return itemChild;
                }
            }
        }
    }
}
