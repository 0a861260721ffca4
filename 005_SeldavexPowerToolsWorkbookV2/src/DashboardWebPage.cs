/*
 * Treats a web page zone's first non-empty Param as its URL.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardWebPage : DashboardZone, IDashboardWebPage
    {
        public DashboardWebPage(
            IDashboard dashboard,
            IEnumerable<Physical.DashboardZone> zoneFfsXmlSet,
            IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
        }

        public string Url
        {
            get => this.RawParam;
            // Assigning null clears Param on every raw element, and any other value is written to
            // each of them.
            set => this.RawParam = value;
        }

        public override string ToString() => this.Url ?? string.Empty;
    }
}
