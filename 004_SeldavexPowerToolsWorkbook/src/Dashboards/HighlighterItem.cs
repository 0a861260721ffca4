/*
 * Represents the highlighter card on a dashboard. It only sets its zone type and yields no style
 * providers, so all other behaviour comes from ZoneItem.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// the highlighter card on a dashboard
    /// </summary>
    public class HighlighterItem : ZoneItem
    {
        internal override ZoneItemType ZoneType { get; } = ZoneItemType.Highlighter;

        internal HighlighterItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
        }
        
        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            // Yields an empty sequence; highlighter zones add nothing when style format providers
            // are collected.
            yield break;
        }
    }
}
