/*
 * Lazily turns raw dashboard zone records into typed zone objects each time it is enumerated: it
 * picks the records, groups them by zone id, and hands each group with the dashboard to the
 * factory. With no parent set it covers the dashboard's top-level zones; with one it covers those
 * zones' direct children.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardZoneCollection : IDashboardZoneCollection
    {
        private readonly IDashboardZoneFactory _factory;
        private readonly IDashboard _dashboard;
        private readonly IEnumerable<Physical.DashboardZone> _parentZoneFfsXmlSet;

        public DashboardZoneCollection(IDashboardZoneFactory factory, IDashboard dashboard, IEnumerable<Physical.DashboardZone> parentZoneFfsXmlSet = null)
        {
            _factory = Guard.AgainstNull(factory, nameof(factory));
            _dashboard = Guard.AgainstNull(dashboard, nameof(dashboard));
            _parentZoneFfsXmlSet = parentZoneFfsXmlSet;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<IDashboardZone> GetEnumerator()
        {
            // A null or empty parent set falls back to every zone under every raw dashboard, so an
            // empty child list behaves like no parent at all.
            var zoneFfsXmlSets = _parentZoneFfsXmlSet.IsNullOrEmpty() ?
                _dashboard
                    .RawDashboards
                    .SelectMany(xd => xd.Zones)
                    .SelectMany(zs => zs.Zone) :
                _parentZoneFfsXmlSet
                    .SelectMany(xz => xz.Zone);

            if (zoneFfsXmlSets.IsNullOrEmpty()) yield break;

            // Records with the same id, from any raw dashboard, become one zone object; records
            // whose id yields null all fall into group 0.
            var zoneSetGroup = zoneFfsXmlSets.GroupBy(xz => xz.Id.DefaultNonEmptyValue() ?? default(int));

            foreach (var zoneFfsXmlSet in zoneSetGroup)
            {
                yield return _factory.Create(_dashboard, zoneFfsXmlSet);
            }
        }
    }
}
