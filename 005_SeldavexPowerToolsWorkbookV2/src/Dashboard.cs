/*
 * Wraps one or more raw dashboard XML elements and their window elements as a single dashboard
 * sheet. The constructor builds its layouts, zones and contained worksheets as collections that
 * hold a reference back to this dashboard. Visibility is read from and written to the window
 * elements. A missing window, or any true Hidden value, reads as hidden. Hiding writes true to
 * each window, while unhiding first creates a window through the parent raw workbook when none
 * exists and then clears Hidden on every window.
 */
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class Dashboard : SheetBase<Physical.Workbook.DashboardsLocalType.DashboardLocalType>, IDashboard
    {
        public Dashboard(
            IEnumerable<Physical.Workbook.DashboardsLocalType.DashboardLocalType> dashboardFfsXmlSet,
            IEnumerable<Physical.Workbook.WindowsLocalType.WindowLocalType> windowFfsXmlSet,
            IWorkbookFile workbook,
            IDashboardZoneFactory zoneFactory)
            : base(workbook, windowFfsXmlSet, dashboardFfsXmlSet)
        {
            Guard.AgainstNull(workbook, nameof(workbook));
            Guard.AgainstNull(zoneFactory, nameof(zoneFactory));
            // These checks run before any member is assigned, so an empty dashboard set fails here
            // rather than inside a collection.
            Guard.AgainstNullOrEmpty(dashboardFfsXmlSet, nameof(dashboardFfsXmlSet));

            // Assigned before the collections are created because they receive this partly built
            // instance and may read RawDashboards from it.
            this.RawDashboards = dashboardFfsXmlSet;
            this.Layouts = new DashboardLayoutCollection(this);
            this.Zones = new DashboardZoneCollection(zoneFactory, this);
            // The worksheet collection is built from the workbook's worksheets together with the
            // raw dashboards, so workbook.Sheets must already be usable at this point.
            this.Worksheets = new DashboardWorksheetCollection(workbook.Sheets.Worksheets, this.RawDashboards);
        }

        public override SheetType SheetType
        {
            get { return SheetType.Dashboard; }
        }

        public override bool CanHideOrShow
        {
            get { return true; }
        }

        public IEnumerable<Physical.Workbook.DashboardsLocalType.DashboardLocalType> RawDashboards { get; }

        public IDashboardLayoutCollection Layouts { get; }

        public IDashboardZoneCollection Zones { get; }

        public IWorksheetCollection Worksheets { get; }

        public override bool IsHidden
        {
            get
            {
                // No windows means not displaying
                if (this.RawWindows.IsNullOrEmpty())
                {
                    return true;
                }

                // Dashboards are hidden if any window has "Hidden=true"
                if (this.RawWindows.Any(w => w.Hidden.Any(atr => atr.Value == true)))
                {
                    return true;
                }

                return false;
            }
            set
            {
                if (value)
                {
                    this.Hide();
                }
                else
                {
                    this.Unhide();
                }
            }
        }

        private void Hide()
        {
            foreach (var win in this.RawWindows)
            {
                // With no windows this loop does nothing, yet the getter still reports hidden, so
                // hiding a windowless dashboard stays consistent.
                win.Hidden.SetAllOrCreateSingle(true);
            }
        }

        private void Unhide()
        {
            // A dashboard with no window reads as hidden whatever its attributes say, so unhiding
            // must first give it a window.
            if (this.RawWindows.IsNullOrEmpty())
            {
                var parent = this.ParentWorkbookFile.Raw;
                // The new window is added to the parent raw workbook under this dashboard's name
                // and becomes the only window.
                this.RawWindows = new[] { parent.AddDashboardWindow(this.Name) };
            }

            foreach (var win in this.RawWindows)
            {
                // Clearing the attribute, rather than writing false, leaves the getter's Any check
                // with no true value to find.
                win.Hidden.Clear();
            }
        }
    }
}
