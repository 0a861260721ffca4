using Dashboard = System.Collections.Generic.IEnumerable<Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType>;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboard : ISheet
    {
        /// <summary>
        /// A dashboard may be backed by more than one raw element.
        /// </summary>
        System.Collections.Generic.IEnumerable<Physical.Workbook.DashboardsLocalType.DashboardLocalType> RawDashboards { get; }

        /// <summary>
        /// A dashboard can hold more than one layout; see Default on the collection.
        /// </summary>
        IDashboardLayoutCollection Layouts { get; }

        /// <summary>
        /// Gets the collection of root zones on this dashboard.
        /// </summary>
        IDashboardZoneCollection Zones { get; }

        /// <summary>
        /// Gets the collection of worksheets referenced by this dashboard.
        /// </summary>
        IWorksheetCollection Worksheets { get; }
    }
}
