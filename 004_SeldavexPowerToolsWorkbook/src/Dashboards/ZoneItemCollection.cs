/*
 * Holds the zone items directly under one parent, or under the naming container at the top level.
 * Load groups dashboard zone XML by zone ID and passes each group to ZoneItemFactory. Every item
 * it creates gets the collection's parent, and EnumerateAll walks the whole nested tree
 * depth-first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    public class ZoneItemCollection : IEnumerable<ZoneItem>, IStyleFormatProviderGroup
    {
        readonly ZoneItemNamingContainer _namingContainer;
        readonly ZoneItem _parent;

        readonly IList<ZoneItem> _collection;

        internal ZoneItemCollection(ZoneItemNamingContainer namingContainer, ZoneItem parent)
        {
            if (namingContainer == null)
                throw new System.ArgumentNullException(nameof(namingContainer));

            _namingContainer = namingContainer;
            _parent = parent;
            _collection = new List<ZoneItem>();
        }

        internal void Load(IEnumerable<DashboardZone> items)
        {
            if (items == null)
                throw new System.ArgumentNullException(nameof(items));

            // Zones that share an ID become one item. Zones with no ID all fall under key 0 and so
            // form a single group together.
            var groups = items.GroupBy(z => z.Id.DefaultNonEmptyValue() ?? 0);

            foreach (var group in groups)
            {
                // Groups the factory cannot classify are skipped without error, so Count can be
                // lower than the number of groups.
                if (ZoneItemFactory.ItemSupported(group))
                    _collection.Add(ZoneItemFactory.Create(_namingContainer, _parent, group));
            }
        }

        public int Count => _collection.Count;

        public ZoneItem this[int index] => _collection[index];

        /// <summary>
        /// Enumerates over all items, in an order where child items come immediately after their parents. This can be used for updating items in zones that contain other zones.
        /// </summary>
        public IEnumerable<ZoneItem> EnumerateAll()
        {
            foreach (var item in this)
            {
                yield return item;

                // The recursion gives a pre-order walk: for A holding B, followed by C, the order
                // is A, B, C.
                foreach (var childItem in item.Items.EnumerateAll())
                    yield return childItem;
            }
        }

        public IEnumerator<ZoneItem> GetEnumerator() => _collection.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _collection.GetEnumerator();

        /// <summary>
        /// Only direct items are asked here. The cast always holds because ZoneItem implements
        /// IStyleFormatProviderGroup.
        /// </summary>
        public IEnumerable<StyleFormatProvider> GetStyleFormatProviders() =>
            // All items provide one or more items.
            this.Cast<IStyleFormatProviderGroup>().SelectMany(x => x.GetStyleFormatProviders());
    }
}
