/*
 * Represents a blank-space zone on a dashboard. It has no properties of its own and yields no
 * style providers, so it only reports its zone type.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// a zone that looks like a blank space
    /// </summary>
    public class EmptyItem : ZoneItem
    {
        internal EmptyItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
        }

        internal override ZoneItemType ZoneType { get; } = ZoneItemType.Empty;

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            // An empty iterator; a blank zone adds nothing when style providers are gathered from
            // all items.
            yield break;
        }
    }
}
