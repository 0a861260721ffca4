/*
 * Models a layout container zone and derives its flow direction from the zone type.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Dashboards;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardLayoutContainer : DashboardZone, IDashboardLayoutContainer
    {
        public DashboardLayoutContainer(IDashboard dashboard, IEnumerable<Physical.DashboardZone> zoneFfsXmlSet, IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
        }

        public LayoutFlowDirection FlowDirection
        {
            get
            {
                var zoneType = this.ZoneType;

                if (zoneType.HasValue)
                {
                    switch (zoneType.Value)
                    {
                        case DashboardZoneType.BasicLayoutContainer:
                            // A basic container always flows horizontally.
                            return LayoutFlowDirection.Horizontal;
                        case DashboardZoneType.FlowLayoutContainer:
                            // For a flow container, the direction is parsed from the raw param.
                            return this.RawParam.ParseSeldavexValue<LayoutFlowDirection>();
                    }
                }

                // Any other zone type, or a missing one, throws, and the message names the type.
                throw new InvalidOperationException($"Unrecognized zone type. Zone type: {this.ZoneType}");
            }
        }

        public override string ToString()
        {
            // Shows the display name of the zone type rather than the raw param.
            return EnumHelper.GetDisplayName(ZoneType);
        }
    }
}
