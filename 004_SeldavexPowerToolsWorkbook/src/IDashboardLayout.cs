/*
 * One dashboard layout: its name, title, size and the zone items it holds.
 */
using Seldavex.PowerTools.Workbook.Dashboards;

namespace Seldavex.PowerTools.Workbook;

public interface IDashboardLayout
{
    string Name { get; }
    FormattedTextBlock Title { get; }
    DashboardSize Size { get; }
    ZoneItemCollection Items { get; }
}
