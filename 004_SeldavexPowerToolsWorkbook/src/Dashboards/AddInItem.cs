/*
 * Represents an add-in zone on a dashboard. It holds the same zone XML set as every other ZoneItem
 * and adds no properties of its own.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// an add-in
    /// </summary>
    public class AddInItem : ZoneItem
    {
        internal AddInItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
        }

        internal override ZoneItemType ZoneType { get; } = ZoneItemType.AddIn;

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            // An empty iterator, so code that collects style providers from all items gets nothing
            // here instead of null.
            yield break;
        }
    }
}
