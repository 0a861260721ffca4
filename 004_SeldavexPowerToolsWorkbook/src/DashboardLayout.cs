/*
 * Presents one layout of a dashboard: either a named device layout or, when no device layout
 * elements are passed, the dashboard's own elements under the name Default. Size and zone items
 * are deferred through Lazier wrappers. The title is read at construction from the first element's
 * first layout options, falling back to a placeholder block showing <Sheet Name>. FlushChanges
 * writes the title back into every element's layout options and saves the zone items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Dashboards;
using Seldavex.PowerTools.Workbook.Internals;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.TextStyles;

namespace Seldavex.PowerTools.Workbook
{
    internal class DashboardLayout : IDashboardLayout, IBufferChanges
    {
        private readonly IEnumerable<IDashboardLayoutCommonDefinition> _ffsXmlSet;
        private readonly Lazier<ZoneItemNamingContainer> _items;
        private readonly Lazier<DashboardSize> _size;

        public DashboardLayout(Dashboard dashboard, TableauFile workbook,
            IEnumerable<Physical.Workbook.DashboardsLocalType.DashboardLocalType.DeviceLayoutsLocalType.DeviceLayoutLocalType> ffsXmlSet = null)
        {
            Guard.AgainstNull(workbook, nameof(workbook));
            Guard.AgainstNull(dashboard, nameof(dashboard));

            _ffsXmlSet = ffsXmlSet.IsNullOrEmpty() ? dashboard.RawDashboards.Cast<IDashboardLayoutCommonDefinition>().ToArray() : ffsXmlSet.Cast<IDashboardLayoutCommonDefinition>().ToArray();
            _size = new Lazier<DashboardSize>(workbook.XFile.LoadOptions, () => new DashboardSize(_ffsXmlSet, workbook.Version.ProductVersion));

            Name = ffsXmlSet.IsNullOrEmpty() ? "Default" : ffsXmlSet.First().Name.DefaultNonEmptyValue();

            var vizOptions = _ffsXmlSet.First().LayoutOptions.FirstOrDefault();
            if (vizOptions != null &&
                !vizOptions.Title.IsNullOrEmpty())
            {
                Title = new FormattedTextBlock(
                    vizOptions.Title.First().FormattedText,
                    new DashboardTitleStyleResolver(dashboard),
                    dashboard,
                    false);
            }

            if (Title == null)
            {
                Title = new FormattedTextBlock(new DashboardTitleStyleResolver(dashboard), dashboard) { "<Sheet Name>" };
            }

            _items = new Lazier<ZoneItemNamingContainer>(workbook.XFile.LoadOptions,
                () => new ZoneItemNamingContainer(dashboard, _ffsXmlSet).Initialize());
        }

        public ZoneItemCollection Items => _items.Value.Items;

        public string Name { get; }

        public DashboardSize Size => _size.Value;

        public FormattedTextBlock Title { get; }

        public void FlushChanges()
        {
            foreach (IDashboardLayoutCommonDefinition item in _ffsXmlSet)
            {
                if (item.LayoutOptions.IsNullOrEmpty())
                {
                    item.LayoutOptions = new[] { new VizLayoutOptions() };
                }

                foreach (var opts in item.LayoutOptions.ToArray())
                {
                    // A title that is still the unstyled placeholder is not stored, so an
                    // untouched layout keeps no title element. Any other title, including a styled
                    // placeholder, is saved into every title element of these options.
                    if (Title.ToString() == "<Sheet Name>" && !Title.HasInlineStyles)
                    {
                        opts.Title = null;
                    }
                    else
                    {
                        if (opts.Title.IsNullOrEmpty())
                        {
                            opts.Title = new[] { new VizLayoutOptions.TitleLocalType() };
                        }

                        foreach (var t in opts.Title)
                        {
                            t.FormattedText = new[] { Title.Save() };
                        }
                    }

                    // Options left with no children and no attributes are removed from the XML, so
                    // an options element created above does not persist if it ends up empty.
                    if (opts.Untyped.HasElements == false &&
                        opts.Untyped.HasAttributes == false)
                    {
                        opts.Untyped.Remove();
                    }
                }
            }

            // Items are saved only if their value was created, so a flush does not build the zone
            // container just to write back unchanged data.
            if (_items.IsValueCreated)
            {
                _items.Value.Save();
            }
        }
    }
}
