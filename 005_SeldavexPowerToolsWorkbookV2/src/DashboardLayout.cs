/*
 * Builds the named layouts of a dashboard. The collection enumerates a Default layout first, which
 * reuses the dashboard's own title. It then yields one layout for each group of device layout
 * elements, gathered from all raw dashboard elements and grouped by their default non-empty name.
 * A grouped layout takes its name from the first element that has one, and its title is built over
 * the whole group. Name lookups are case-insensitive and return the first match, so Default wins
 * over a device layout with the same name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DeviceLayoutLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType.DeviceLayoutsLocalType.DeviceLayoutLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardLayout : IDashboardLayout
    {
        public DashboardLayout(
            IDashboard dashboard,
            IEnumerable<DeviceLayoutLocalType> deviceLayoutFFsXmlSet = null)
        {
            Guard.AgainstNull(dashboard, nameof(dashboard));

            // A null or empty set falls through to the Default branch below.
            if (!deviceLayoutFFsXmlSet.IsNullOrEmpty())
            {
                foreach (var dl in deviceLayoutFFsXmlSet)
                {
                    var name = dl.Name.DefaultNonEmptyValue();

                    if (name != null)
                    {
                        this.Name = name;
                        // Only the first element with a usable name counts; if no element has one,
                        // Name stays null.
                        break;
                    }
                }

                this.Title = new SheetTitle<DeviceLayoutLocalType>(
                    deviceLayoutFFsXmlSet,
                    new FormattedTextStringRenderer(dashboard.ParentWorkbookFile, dashboard));
            }
            else
            {
                this.Name = "Default";
                // The default layout shares the dashboard's title object instead of building its
                // own.
                this.Title = dashboard.Title;
            }
        }

        public string Name { get; }

        public IFormattedText Title { get; }
    }

    internal class DashboardLayoutCollection : IDashboardLayoutCollection
    {
        private readonly IDashboard _dashboard;

        public DashboardLayoutCollection(IDashboard dashboard)
        {
            _dashboard = Guard.AgainstNull(dashboard, nameof(dashboard));
            // Default is built once here, but device layouts are rebuilt on every enumeration.
            this.Default = new DashboardLayout(dashboard);
        }

        public IDashboardLayout this[string name]
        {
            get { return this.ByName(name); }
        }

        public IDashboardLayout Default { get; }

        public IDashboardLayout ByName(string name)
        {
            // Each lookup enumerates the collection, which builds the device layouts again.
            return this.FirstOrDefault(
                x => SeldavexConstants.CaseInsensitiveStringComparer.Equals(x.Name, name));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public IEnumerator<IDashboardLayout> GetEnumerator()
        {
            yield return this.Default;

            // Elements whose name yields null fall into one group, and that group becomes a layout
            // with a null Name.
            var deviceLayoutsFfsGroups = _dashboard.RawDashboards
                .SelectMany(xd => xd.DeviceLayouts)
                .SelectMany(xdls => xdls.DeviceLayout)
                .GroupBy(xdl => xdl.Name.DefaultNonEmptyValue());

            foreach (var group in deviceLayoutsFfsGroups)
            {
                yield return new DashboardLayout(_dashboard, group);
            }
        }
    }
}
