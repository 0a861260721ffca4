/*
 * Represents a basic layout container. It exposes the border through a ZoneStyleBorder built over
 * the same zone XML set, and the background color through the zone's background-color style
 * format. The getter returns the first non-empty format value converted by
 * SeldavexColorTranslator, or null if there is none. The setter converts the color back and writes
 * it through SetZoneStyleFormat.
 */
using System.Collections.Generic;
using System.Drawing;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// a basic layout container
    /// </summary>
    public class LayoutContainer : ZoneItem
    {
        internal LayoutContainer(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
            // ZoneStyleBorder rejects a null or empty set, so building a container without zone
            // elements throws here.
            Border = new ZoneStyleBorder(ffsXmlSet);
        }

        /// <summary>
        /// Overrides the base id prefix; LayoutFlowContainer sets the same value again.
        /// </summary>
        internal override string IdPrefix { get; } = "dash-zone_";
        internal override ZoneItemType ZoneType { get; } = ZoneItemType.LayoutBasic;

        /// <summary>
        /// the border style of the item
        /// </summary>
        public IBorder Border { get; }

        /// <summary>
        /// the background color of the item
        /// </summary>
        public Color? Background
        {
            get
            {
                //background-color
                foreach (var xml in GetZoneStyleFormats(StyleRuleFormatAttr.BackgroundColor))
                {
                    // The null-conditional skips null entries in the format sequence instead of
                    // throwing.
                    var color = xml?.Value.DefaultNonEmptyValue();
                    if (!string.IsNullOrEmpty(color))
                    {
                        return SeldavexColorTranslator.FromSeldavex(color);
                    }
                }

                return null;
            }
            // Writes the translated value for the background-color attribute through the base
            // class helper; null is passed to ToSeldavex unchanged.
            set { SetZoneStyleFormat(StyleRuleFormatAttr.BackgroundColor, SeldavexColorTranslator.ToSeldavex(value)); }
        }

        internal override IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            yield break;
        }
    }
}
