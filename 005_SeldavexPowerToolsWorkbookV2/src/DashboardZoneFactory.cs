/*
 * Maps one group of raw zone records to the zone class for its declared type. The records' Type
 * values decide the class. The factory passes itself to each zone it creates, so every zone gets
 * the same factory. Null dashboards and null or empty groups are rejected before anything is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardZoneFactory : IDashboardZoneFactory
    {
        public IDashboardZone Create(IDashboard dashboard, IEnumerable<Physical.DashboardZone> zoneFfsXmlSet)
        {
            Guard.AgainstNull(dashboard, nameof(dashboard));
            Guard.AgainstNullOrEmpty(zoneFfsXmlSet, nameof(zoneFfsXmlSet));

            // Only a group where no record has any Type entry becomes a worksheet zone; one typed
            // record anywhere in the group prevents this.
            if (zoneFfsXmlSet.All(xz => !xz.Type.Any()))
                return new DashboardWorksheet(dashboard, zoneFfsXmlSet, this);

            DashboardZoneType? type = null;

            // The first record whose Type gives a non-null DashboardZoneType wins, and later
            // records are not checked. For example, types [none, Filter, Text] produce a filter
            // zone.
            foreach (var zone in zoneFfsXmlSet)
            {
                type = zone.Type.DefaultParsableValue<DashboardZoneType>();

                if (type != null) break;
            }

            // Typed records whose values all give null fall back to the generic zone.
            if (type == null)
                return new DashboardZone(dashboard, zoneFfsXmlSet, this);

            switch (type)
            {
                case DashboardZoneType.Text:    return new DashboardText(dashboard, zoneFfsXmlSet, this);
                case DashboardZoneType.ParameterControl: return new DashboardParameter(dashboard, zoneFfsXmlSet, this);
                case DashboardZoneType.Filter:  return new DashboardFilter(dashboard, zoneFfsXmlSet, this);
                case DashboardZoneType.Highlighter: return new DashboardHighlighter(dashboard, zoneFfsXmlSet, this);
                case DashboardZoneType.BasicLayoutContainer:
                case DashboardZoneType.FlowLayoutContainer: return new DashboardLayoutContainer(dashboard, zoneFfsXmlSet, this);
                case DashboardZoneType.Image:   return new DashboardImage(dashboard, zoneFfsXmlSet, this);
                case DashboardZoneType.WebPage: return new DashboardWebPage(dashboard, zoneFfsXmlSet, this);
                case DashboardZoneType.ShapeLegend: return new DashboardLegendShape(dashboard, zoneFfsXmlSet, this);
                case DashboardZoneType.SizeLegend:  return new DashboardLegendSize(dashboard, zoneFfsXmlSet, this);
                case DashboardZoneType.ColorLegend: return new DashboardLegendColor(dashboard, zoneFfsXmlSet, this);
                // Blank and title zones get the generic zone class.
                case DashboardZoneType.Blank:
                case DashboardZoneType.DashboardTitle: return new DashboardZone(dashboard, zoneFfsXmlSet, this);
                // Any other enum value ends the call with an exception.
                default:
                    throw new InvalidOperationException($"Unsupported dashboard zone type. Type: {type.Value}");
            }
        }
    }
}
