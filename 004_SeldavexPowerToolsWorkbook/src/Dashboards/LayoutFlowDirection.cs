/*
 * Direction of a flow layout, stored as horz or vert.
 */
namespace Seldavex.PowerTools.Workbook.Dashboards
{
    public enum LayoutFlowDirection
    {
        [SeldavexValue("horz")]
        Horizontal,
        [SeldavexValue("vert")]
        Vertical
    }
}
