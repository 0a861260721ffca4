/*
 * Owns the zone item tree of one dashboard sheet and hands out zone IDs for it. After
 * construction, Initialize must be called exactly once. It loads the top-level zones of every
 * layout into Items, sets the ID counter from the highest ID found in the layouts, and feeds the
 * dashboard's style XML to the format providers of all items. GetNextAvailableId and Save throw
 * until Initialize has run. Save writes the items back, then rewrites the dashboard styles from
 * the same providers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    sealed class ZoneItemNamingContainer
    {
        readonly IEnumerable<Physical.Workbook.DashboardsLocalType.DashboardLocalType> _dashboardFfsXmlSet;
        readonly IEnumerable<IDashboardLayoutCommonDefinition> _layoutFfsXmlSet;
        int _lastAllocatedId;
        bool _isInitialized;

        internal ZoneItemNamingContainer(Sheet sheet, IEnumerable<IDashboardLayoutCommonDefinition> layoutFfsXmlSet)
        {
            Sheet = Guard.AgainstNull(sheet, nameof(sheet));
            // The explicit cast throws InvalidCastException if the sheet does not implement this
            // XML wrapper interface.
            _dashboardFfsXmlSet = ((IFfsXmlWrapper<Physical.Workbook.DashboardsLocalType.DashboardLocalType>)sheet).FfsXmlSet;

            Guard.AgainstNullOrEmpty(layoutFfsXmlSet, nameof(layoutFfsXmlSet));
            _layoutFfsXmlSet = layoutFfsXmlSet.ToArray();

            Items = new ZoneItemCollection(this, parent: null);
            _lastAllocatedId = 0;
        }

        // This must be called after the constructor. It is separated because the constructor needs to assign
        // _container to a field on the object before the graph can be created.
        internal ZoneItemNamingContainer Initialize()
        {
            if (_isInitialized)
                throw new InvalidOperationException("Initialize can only be called once.");

            var topLevelZones = _layoutFfsXmlSet.SelectMany(l => l.GetTopLevelZones());
            Items.Load(topLevelZones);

            // IDs are gathered from zones at every depth, not only top-level ones. For IDs 3, 7
            // and 12, the counter becomes 12 and the next allocated ID is 13.
            var existingIds = _layoutFfsXmlSet
                .SelectMany(l => l.GetAllZones())
                .SelectMany(z => z.Id.NonEmptyAttributeValues())
                .ExceptNulls()
                .ToList();
            if (existingIds.Count > 0)
                _lastAllocatedId = existingIds.Max();

            var styles = _dashboardFfsXmlSet.SelectMany(x => x.Style);
            // Providers are loaded only when the dashboard has style elements; otherwise Load is
            // never called on them.
            if (!styles.IsNullOrEmpty())
            {
                var providers = GetFormatProviders();
                foreach (var provider in providers)
                    provider.Load(styles);
            }

            _isInitialized = true;
            return this;
        }

        internal ZoneItem FindById(int id)
        {
            // Searches the whole tree depth-first and returns the first match, or null when no
            // item has the ID.
            return Items.EnumerateAll().FirstOrDefault(item => item.Id == id);
        }

        public ZoneItemCollection Items { get; }

        internal Sheet Sheet { get; }
        internal int GetNextAvailableId()
        {
            if (!_isInitialized)
                throw new InvalidOperationException("Not initialized");

            _lastAllocatedId += 1;
            return _lastAllocatedId;
        }

        internal void Save()
        {
            if (!_isInitialized)
                throw new InvalidOperationException("Not initialized");

            foreach (var item in Items)
                item.Save();

            // Items save first, and each item saves its own children, so the whole tree is written
            // before styles are rebuilt from every nested item's providers.
            var providers = GetFormatProviders().ToList();
            StyleSaving.SetStyles<Physical.Workbook.DashboardsLocalType.DashboardLocalType, Physical.StylesheetStyle>(providers, _dashboardFfsXmlSet);
        }

        IEnumerable<StyleFormatProvider> GetFormatProviders() =>
            // All items provide one or more items.
            Items.EnumerateAll().Cast<IStyleFormatProviderGroup>().SelectMany(x => x.GetStyleFormatProviders());
    }
}
