using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Groups extension methods for <see cref="IDashboardZone"/>.
    /// </summary>
    public static class DashboardZoneExtensions
    {
        /// <summary>
        /// Gets all descendant zones recursively including the item itself.
        /// </summary>
        public static IEnumerable<IDashboardZone> SelfAndDescendants(this IDashboardZone zone)
        {
            // Being an iterator, this throws only when enumeration starts, not at the call.
            Guard.AgainstNull(zone, "zone");

            // The zone itself comes first, then its subtree in depth-first order.
            yield return zone;
            // Recursion with Descendants; each level nests one more iterator, so very deep layouts
            // cost more per item yielded.
            foreach (var item in zone.Zones.Descendants())
            {
                yield return item;
            }
        }
    }
}
