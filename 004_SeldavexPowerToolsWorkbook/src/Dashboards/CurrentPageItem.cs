/*
 * Wraps a current-page zone and, during construction, finds the worksheet it refers to. It does
 * this by looking up the zone's name attribute values in the worksheet collection of the workbook
 * that owns the naming container's sheet.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// a control that navigates pages on a storyboard
    /// </summary>
    public class CurrentPageItem : ZoneItem
    {
        internal CurrentPageItem(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
            // Sheet is found once here and has no setter, so later edits to the zone's name
            // attributes do not change it.
            Sheet = FindSheet(namingContainer);
        }

        private Worksheet FindSheet(ZoneItemNamingContainer namingContainer)
        {
            foreach (var zoneXml in ZoneFfsXmlSet)
            {
                foreach (var name in zoneXml.Name.NonEmptyAttributeValues())
                {
                    // Looks up worksheets by name. The first name that matches, across all zone
                    // elements in enumeration order, wins.
                    var sheet = namingContainer.Sheet.Workbook.Worksheets[name];
                    if (sheet != null)
                    {
                        return sheet;
                    }
                }
            }

            // No name matched any worksheet, so Sheet is null for this item.
            return null;
        }

        internal override ZoneItemType ZoneType { get; } = ZoneItemType.CurrentPage;

        /// <summary>
        /// The worksheet with the current page
        /// </summary>
        public Worksheet Sheet { get; }

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            yield break;
        }
    }
}
