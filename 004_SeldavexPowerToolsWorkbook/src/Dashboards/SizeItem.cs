/*
 * Represents a size zone on a dashboard; it only sets its zone type and yields no style format
 * providers, so it adds no formatting of its own.
 */
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
   public class SizeItem : ZoneItem
   {
      internal override ZoneItemType ZoneType { get; } = ZoneItemType.Size;

      internal SizeItem(ZoneItemNamingContainer namingContainer, ZoneItem parent,
         System.Collections.Generic.IEnumerable<Physical.DashboardZone> ffsXmlSet)
         : base(namingContainer, parent, ffsXmlSet)
      { }

      internal override System.Collections.Generic.IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
      {
         yield break;
      }
   }
}
