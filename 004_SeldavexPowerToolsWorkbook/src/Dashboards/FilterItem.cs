/*
 * Represents a zone that controls a filter. It only reports its zone type and contributes no style
 * providers; everything else comes from ZoneItem.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// a zone that controls a filter
    /// </summary>
    public class FilterItem : ZoneItem
    {
        internal override ZoneItemType ZoneType { get; } = ZoneItemType.Filter;

        internal FilterItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
        }

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            // Yields nothing, so filter zones add no style format providers when the dashboard
            // collects them.
            yield break;
        }
    }
}
