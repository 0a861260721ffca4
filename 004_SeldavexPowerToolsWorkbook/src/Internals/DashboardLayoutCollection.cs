/*
 * Builds a case-insensitive, name-keyed set of dashboard layouts: one default layout plus one
 * layout for each distinctly named device layout found in the dashboard's raw XML. The constructor
 * does all the work up front; the indexer, Default and enumeration only read the resulting
 * dictionary.
 */
#nullable enable

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Internals
{
    /// <summary>
    /// A collection of <see cref="IDashboardLayout"/>s. Starting in Tableau 2019.2.
    /// </summary>
    internal class DashboardLayoutCollection : IDashboardLayoutCollection
    {
        private readonly IDashboardLayout _default;
        private readonly Dictionary<string, IDashboardLayout> _layouts;

        public DashboardLayoutCollection(Dashboard dashboard, TableauFile workbook)
        {
            if (dashboard == null)
            {
                throw new ArgumentNullException(nameof(dashboard));
            }

            if (workbook == null)
            {
                throw new ArgumentNullException(nameof(workbook));
            }

            // The default layout gets no device-layout group and is added before any named layout,
            // so it is present even when the dashboard has no device layouts.
            _default = new DashboardLayout(dashboard, workbook, null);
            _layouts = new Dictionary<string, IDashboardLayout>(SeldavexConstants.CaseInsensitiveStringComparer)
            {
                { _default.Name, _default },
            };
            // Device layouts from every raw dashboard element are flattened and grouped by name,
            // so several entries sharing a name become one layout.
            foreach (IGrouping<string, Physical.Workbook.DashboardsLocalType.DashboardLocalType.DeviceLayoutsLocalType.DeviceLayoutLocalType> group in dashboard.RawDashboards.SelectMany(xd => xd.DeviceLayouts).SelectMany(dls => dls.DeviceLayout)
                .GroupBy(dl => dl.Name.DefaultNonEmptyValue()))
            {
                if (string.IsNullOrEmpty(group.Key))
                {
                    // Unnamed layouts are logged and skipped, since they could not be keyed.
                    Logger.Information($"Ignoring device layout with null or empty name on dashboard \"{dashboard.Name}\".");
                    continue;
                }

                // Add throws if a group name equals the default layout's name, ignoring case, or
                // if two group names differ only in case, because grouping is case-sensitive but
                // the dictionary is not.
                _layouts.Add(group.Key, new DashboardLayout(dashboard, workbook, group));
            }
        }

        public IDashboardLayout this[string name]
        {
            get
            {
                // An unknown name leaves result null and null is returned; the null-forgiving
                // operator only silences the compiler.
                _layouts.TryGetValue(name, out IDashboardLayout? result);
                return result!;
            }
        }

        public IDashboardLayout Default
        {
            get
            {
                return _default;
            }
        }

        public IEnumerator<IDashboardLayout> GetEnumerator()
        {
            return _layouts.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
