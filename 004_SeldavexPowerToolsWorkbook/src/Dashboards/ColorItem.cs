using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// a color zone
    /// </summary>
    public class ColorItem : ZoneItem
    {
        /// <summary>
        /// A color zone that contributes no style formats.
        /// </summary>
        internal ColorItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
        }

        /// <summary>
        /// Like the other items, this property is set by its initializer.
        /// </summary>
        internal override ZoneItemType ZoneType { get; } = ZoneItemType.Color;

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            yield break;
        }
    }
}
