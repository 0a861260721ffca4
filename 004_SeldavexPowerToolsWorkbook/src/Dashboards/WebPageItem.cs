/*
 * Represents a web page zone whose Url is kept in each zone's Param attribute; it contributes no
 * style format providers.
 */
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
   public class WebPageItem : ZoneItem
   {
      /// <summary>
      /// Get returns the first non-empty Param across zones, or null; set writes the same value
      /// into every zone.
      /// </summary>
      public string Url
      {
         get
         {
            foreach (var xml in ZoneFfsXmlSet)
            {
               string url = xml.Param.DefaultNonEmptyValue();
               if (url != null)
                  return url;
            }

            return null;
         }
         set
         {
            foreach (var xml in ZoneFfsXmlSet)
            {
               xml.Param.SetAllOrCreateSingle(value);
            }
         }
      }

      internal override ZoneItemType ZoneType { get; } = ZoneItemType.WebPage;

      internal WebPageItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, System.Collections.Generic.IEnumerable<Physical.DashboardZone> ffsXmlSet)
         : base(namingContainer, parent, ffsXmlSet)
      { }

      internal override System.Collections.Generic.IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
      {
         yield break;
      }
   }
}
