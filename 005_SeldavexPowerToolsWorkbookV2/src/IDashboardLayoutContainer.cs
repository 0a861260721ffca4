/*
 * A dashboard layout zone that reports the direction its child zones flow.
 */
using Seldavex.PowerTools.Workbook.Dashboards;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardLayoutContainer : IDashboardZone
    {
        LayoutFlowDirection FlowDirection { get; }
    }
}
