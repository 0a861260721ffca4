using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// Base for every item in a dashboard layout tree. One item can wrap several zone elements that
    /// share an id, for example the same zone in more than one layout, and reads and writes apply
    /// to all of them.
    /// </summary>
    public abstract class ZoneItem : IStyleFormatProviderGroup
    {
        readonly ZoneItemNamingContainer _namingContainer;

        internal abstract ZoneItemType ZoneType { get; }

        internal virtual string IdPrefix { get; } = string.Empty;

        internal ZoneItem(
            ZoneItemNamingContainer namingContainer,
            ZoneItem parent,
            IEnumerable<DashboardZone> ffsXmlSet)
        {
            _namingContainer = Guard.AgainstNull(namingContainer, nameof(namingContainer));
            Parent = parent;

            Guard.AgainstNullOrEmpty(ffsXmlSet, nameof(ffsXmlSet));
            ZoneFfsXmlSet = ffsXmlSet.ToArray();

            var setId = false;

            // The first zone in the set that carries a usable id wins, so zones later in the set
            // never override it.
            foreach (var z in ZoneFfsXmlSet)
            {
                var id = z.Id.DefaultNonEmptyValue();

                if (id != null)
                {
                    Id = id.Value;
                    setId = true;
                    break;
                }
            }

            if (!setId)
            {
                // The item will always have an ID allocated. It might not have an ID present
                // in the XML, or the XML might have several items that all have IDs, but the required
                // ID might not be present. These scenarios are all handled by always allocating a valid ID
                // instead of allowing no ID.
                Id = namingContainer.GetNextAvailableId();
            }

            // Children get this item as their parent, so Parent on a nested item points to the
            // item that contains it.
            Items = new ZoneItemCollection(namingContainer, this);

            // Child zones from every wrapped element are merged, so a child that appears in
            // several layouts is grouped by id into one item.
            var childZones = ZoneFfsXmlSet.SelectMany(xz => xz.GetChildZones(recurse: false));
            Items.Load(childZones);
        }

        public ZoneItem Parent { get; }

        public ZoneItemCollection Items { get; }

        internal ISheet ParentSheet => _namingContainer.Sheet;

        /// <summary>
        /// Items of different types can share a numeric id, so the prefix keeps formatting keys
        /// apart.
        /// </summary>
        internal string FormattingId => IdPrefix + Id.ToString();

        protected IEnumerable<DashboardZone> ZoneFfsXmlSet { get; }

        internal int Id { get; }

        internal IEnumerable<DashboardZone.ZoneStyleLocalType.FormatLocalType> GetZoneStyleFormats(StyleRuleFormatAttr attr)
        {
            var xAttr = attr.GetSeldavexValue();
            return ZoneFfsXmlSet.SelectMany(xz => xz.GetZoneStyleFormats(xAttr));
        }

        /// <summary>
        /// Writes the same value to every wrapped zone so the layouts stay in step.
        /// </summary>
        internal void SetZoneStyleFormat(StyleRuleFormatAttr attr, string value)
        {
            foreach (var z in ZoneFfsXmlSet)
                z.SetZoneStyleFormat(attr.GetSeldavexValue(), value);
        }

        /// <summary>
        /// The base only recurses into children. Subclasses that override this need to keep calling
        /// it, or nested items are never saved.
        /// </summary>
        internal virtual void Save()
        {
            foreach (var item in Items)
                item.Save();
        }
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
        {
            return GetStyleFormatProviders();
        }
        internal abstract IEnumerable<StyleFormatProvider> GetStyleFormatProviders();
    }
}
