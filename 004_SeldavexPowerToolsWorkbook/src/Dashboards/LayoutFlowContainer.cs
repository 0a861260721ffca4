using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Dashboards
{
    /// <summary>
    /// a container that shows its items as a horizontal or vertical list
    /// </summary>
    public class LayoutFlowContainer : LayoutContainer
    {
        /// <summary>
        /// Inherits the border and background of the basic container.
        /// </summary>
        internal LayoutFlowContainer(ZoneItemNamingContainer namingContainer, ZoneItem parent, IEnumerable<DashboardZone> ffsXmlSet) : base(namingContainer, parent, ffsXmlSet)
        {
        }

        /// <summary>
        /// Same prefix as the basic layout container.
        /// </summary>
        internal override string IdPrefix { get; } = "dash-zone_";
        internal override ZoneItemType ZoneType { get; } = ZoneItemType.LayoutFlow;

        /// <summary>
        /// the direction that items are layout out
        /// </summary>
        public LayoutFlowDirection Direction { get; set; }
    }
}
