/*
 * Represents a button zone on a dashboard. It only reports its zone type and offers no style
 * formats, so all of its behaviour comes from ZoneItem.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// a button
    /// </summary>
    public class ButtonObjectItem : ZoneItem
    {
         internal ButtonObjectItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
         {
         }

         internal override ZoneItemType ZoneType { get; } = ZoneItemType.ButtonObject;

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            // Yields an empty sequence, so code that gathers style providers across zones gets
            // nothing from buttons.
            yield break;
        }
    }
}
