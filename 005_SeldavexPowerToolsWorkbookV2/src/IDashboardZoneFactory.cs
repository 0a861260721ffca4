/*
 * Builds one zone for the given dashboard from a set of raw zone elements.
 */
using System.Collections.Generic;
using Physical = Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IDashboardZoneFactory
    {
        IDashboardZone Create(IDashboard dashboard, IEnumerable<Physical.DashboardZone> zoneFfsXmlSet);
    }
}
