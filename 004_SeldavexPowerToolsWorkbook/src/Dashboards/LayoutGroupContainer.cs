/*
 * Represents an invisible grouping container. It has no border or background of its own and only
 * reports its zone type, yielding no style providers.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// an invisible container
    /// </summary>
    public class LayoutGroupContainer : ZoneItem
    {
        internal LayoutGroupContainer(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
        }

        internal override ZoneItemType ZoneType { get; } = ZoneItemType.LayoutGroup;

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            // Yields nothing, so group containers add no style format providers when formats are
            // collected.
            yield break;
        }
    }
}
