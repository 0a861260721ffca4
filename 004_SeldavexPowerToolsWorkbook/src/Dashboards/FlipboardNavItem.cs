/*
 * Represents the navigation zone of a storyboard. During construction it links to the flipboard
 * zone whose id appears in its paired-zone-id attributes, using the naming container's FindById.
 * If no paired id resolves to a FlipboardItem at that moment, Flipboard stays null for the item's
 * lifetime, because it is never looked up again.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// a zone that navigates storyboard
    /// </summary>
    public sealed class FlipboardNavItem : ZoneItem
    {
        internal override ZoneItemType ZoneType { get; } = ZoneItemType.FlipboardNav;

        internal FlipboardNavItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
            // The link is resolved only here; Flipboard has no setter.
            Flipboard = FindFlipoard(namingContainer);
        }

        private FlipboardItem FindFlipoard(ZoneItemNamingContainer namingContainer)
        {
            foreach (var xml in ZoneFfsXmlSet)
            {
                // cannot be sure when we are satisfied that there is no such item ...
                foreach (var pairedZoneId in xml.PairedZoneId.NonEmptyAttributeValues())
                {
                    if (pairedZoneId.HasValue)
                    {
                        // The type pattern rejects both a null result and a zone of another type,
                        // so such an id is skipped and the search goes on to the next id or
                        // element.
                        if (namingContainer.FindById(pairedZoneId.Value) is FlipboardItem item)
                        {
                            return item;
                        }
                    }
                }
            }

            // No paired id led to a flipboard, so Flipboard is null.
            return null;
        }

        /// <summary>
        /// the flipboard associated with this navigation item
        /// </summary>
        public FlipboardItem Flipboard { get; }

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            return Enumerable.Empty<StyleFormatProvider>();
        }
    }
}
