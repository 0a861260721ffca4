/*
 * Exposes a worksheet zone's name, title flag and the workbook worksheet it points to.
 */
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DashboardWorksheet : DashboardZone, IDashboardWorksheet
    {
        private readonly IDashboard _dashboard;

        public DashboardWorksheet(
            IDashboard dashboard,
            IEnumerable<Physical.DashboardZone> zoneFfsXmlSet,
            IDashboardZoneFactory zoneFactory)
            : base(dashboard, zoneFfsXmlSet, zoneFactory)
        {
            _dashboard = dashboard.AgainstNull(nameof(dashboard));
        }

        public string WorksheetName => this.RawName;

        /// <summary>
        /// True when any raw element has a ShowTitle attribute holding true. Missing or valueless
        /// attributes count as false.
        /// </summary>
        public bool ShowTitle =>
            this.Raw.Any(x =>
                x.ShowTitle.Any(atr => atr.Value.HasValue && atr.Value.Value));

        /// <summary>
        /// Returns null when any link in the chain is null, or when the sheet has no worksheet of
        /// that name.
        /// </summary>
        public IWorksheet GetWorksheet() =>
            _dashboard?.ParentWorkbookFile?.Sheets?.Worksheets?.ByName(this.WorksheetName);

        public override string ToString() => this.WorksheetName ?? string.Empty;
    }
}
