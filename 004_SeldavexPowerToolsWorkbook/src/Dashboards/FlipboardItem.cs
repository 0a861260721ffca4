using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// a zone that shows the story points of a storyboard
    /// </summary>
    public sealed class FlipboardItem : ZoneItem
    {
        private readonly IEnumerable<DashboardZone.FlipboardLocalType> _flipboardsXml;

        internal override ZoneItemType ZoneType { get; } = ZoneItemType.Flipboard;

        internal FlipboardItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
            // Flipboard elements from all zones are flattened and fixed with ToArray, so the
            // property accessors and the story points share one set.
            _flipboardsXml = ffsXmlSet.SelectMany(x => x.Flipboard).ToArray();

            // The paired navigation item is looked up before the storyboard check. It is null if
            // the paired item is not yet registered in the naming container.
            FlipboardNav = FindNavItem(namingContainer);
            // Story points need the storyboard, so placing this item on any other sheet type
            // throws.
            var storyboard = namingContainer.Sheet as Storyboard;
            if (storyboard == null)
            {
                throw new InvalidOperationException("item must be on a storyboard");
            }

            StoryPoints = new StoryPointCollection(_flipboardsXml, storyboard);
        }

        /// <summary>
        /// Returns the first paired zone id that resolves to a navigation item, and ignores ids
        /// that resolve to other item types.
        /// </summary>
        private FlipboardNavItem FindNavItem(ZoneItemNamingContainer namingContainer)
        {
            foreach (var xml in ZoneFfsXmlSet)
            {
                // cannot be sure when we are satisfied that there is no such item ...
                foreach (var pairedZoneId in xml.PairedZoneId.NonEmptyAttributeValues())
                {
                    if (pairedZoneId.HasValue)
                    {
                        if (namingContainer.FindById(pairedZoneId.Value) is FlipboardNavItem item)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// the corresponding navigtation item this item responds to
        /// </summary>
        public FlipboardNavItem FlipboardNav { get; }

        /// <summary>
        /// Whether or not the item displays navigation buttons
        /// </summary>
        public bool ShowNavigationButtons
        { 
            // True if any flipboard element shows the arrows. The setter then writes the same
            // value to all of them.
            get { return _flipboardsXml.Any(f => f.ShowNavArrows.DefaultNonEmptyValue()); }
            set
            {
                foreach (var f in _flipboardsXml)
                {
                    f.ShowNavArrows.SetAllOrCreateSingle(value);
                }
            }
        }

        /// <summary>
        /// the viewpoints of this story
        /// </summary>
        public StoryPointCollection StoryPoints { get; }

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            return Enumerable.Empty<StyleFormatProvider>();
        }
    }
}
