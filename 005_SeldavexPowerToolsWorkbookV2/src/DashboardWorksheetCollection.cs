/*
 * Filters the workbook's worksheets down to those named by the raw dashboards. The name set is
 * rebuilt on each call, so it follows later changes to the raw dashboards.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System;
    using System.Collections.Generic;
    using static Seldavex.PowerTools.Workbook.Physical.Workbook;
    using System.Linq;
    using System.Collections;

    internal class DashboardWorksheetCollection : IWorksheetCollection
    {
        private readonly IWorksheetCollection _workbookWorksheets;
        private readonly IEnumerable<DashboardsLocalType.DashboardLocalType> _rawDashboards;

        public DashboardWorksheetCollection(
            IWorksheetCollection workbookWorksheets,
            IEnumerable<DashboardsLocalType.DashboardLocalType> rawDashboards)
        {
            _workbookWorksheets = workbookWorksheets ?? throw new ArgumentNullException(nameof(workbookWorksheets));
            // At least one raw dashboard is needed.
            rawDashboards.AgainstNullOrEmpty(nameof(rawDashboards));
            _rawDashboards = rawDashboards;
        }

        /// <summary>
        /// The set removes duplicates when several dashboards name the same sheet.
        /// </summary>
        private ISet<string> GetWorksheetNames() => new HashSet<string>(_rawDashboards.SelectMany(xd => xd.GetSheetNames()));

        public IWorksheet ByName(string name)
        {
            var includedNames = this.GetWorksheetNames();

            var ws = _workbookWorksheets.ByName(name);
            // A worksheet that exists in the workbook but is not used by any dashboard is reported
            // as missing.
            if (ws is not null && !includedNames.Contains(name))
            {
                ws = null;
            }

            return ws;
        }

        /// <summary>
        /// Keeps workbook order. Names that no workbook worksheet carries are skipped silently.
        /// </summary>
        public IEnumerator<IWorksheet> GetEnumerator()
        {
            var includedNames = this.GetWorksheetNames();
            return _workbookWorksheets.OfType<IWorksheet>().Where(x => includedNames.Contains(x.Name)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <summary>
        /// Checks only the dashboard names, not whether the workbook actually has a worksheet by
        /// that name.
        /// </summary>
        public bool ContainsName(string name) => this.GetWorksheetNames().Contains(name);

        public IWorksheet this[string name] => this.ByName(name);
    }
}
