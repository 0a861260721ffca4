/*
 * Extension methods walk a dashboard layout's zone tree lazily through iterators. GetTopLevelZones
 * yields only the zones listed directly in each Zones container, while GetAllZones yields each of
 * those and then, through the recursive GetChildZones, every nested zone below it. A null layout,
 * Zones collection or Zone array yields nothing instead of throwing.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System.Collections.Generic;

    /// <summary>
    /// Static helper methods for accessing a Dasbhoard's Zone members.
    /// </summary>
    internal static class IDashboardLayoutCommonDefinitionExtensions
    {
        /// <summary>
        /// Enumerate the top-level Zones.
        /// </summary>
        /// <param name="layout">The dashboard.</param>
        /// <returns>The enumerable Zones.</returns>
        internal static IEnumerable<DashboardZone> GetTopLevelZones(this IDashboardLayoutCommonDefinition layout)
        {
            // As an iterator, these checks run only when enumeration starts, not when the method
            // is called.
            if (layout != null && layout.Zones != null)
            {
                foreach (Zones z in layout.Zones)
                {
                    if (z.Zone != null)
                    {
                        foreach (var z2 in z.Zone)
                        {
                            yield return z2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enumerate all Zones, including nested ones.
        /// </summary>
        /// <param name="layout">The dashboard.</param>
        /// <returns>The enumerable Zones.</returns>
        internal static IEnumerable<DashboardZone> GetAllZones(this IDashboardLayoutCommonDefinition layout)
        {
            if (layout != null && layout.Zones != null)
            {
                foreach (Zones z in layout.Zones)
                {
                    if (z.Zone != null)
                    {
                        foreach (var z2 in z.Zone)
                        {
                            yield return z2;

                            // A parent is yielded before its descendants (pre-order): for A
                            // holding B (which holds C) and then D, the order is A, B, C, D.
                            foreach (var z3 in GetChildZones(z2))
                            {
                                yield return z3;
                            }
                        }
                    }
                }
            }
        }

        private static IEnumerable<DashboardZone> GetChildZones(DashboardZone parent)
        {
            // The null-conditional makes a null zone, or one without children, yield nothing.
            if (parent?.Zone != null)
            {
                foreach (var z in parent.Zone)
                {
                    yield return z;

                    // Recursion depth follows the zone nesting depth.
                    foreach (var z2 in GetChildZones(z))
                    {
                        yield return z2;
                    }
                }
            }
        }
    }    
}
