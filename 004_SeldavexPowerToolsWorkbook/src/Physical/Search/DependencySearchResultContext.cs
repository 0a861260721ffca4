/*
 * Tracks which workbook, worksheet, dashboard and data sources a dependency search is currently
 * inside, as a stack of nested scopes. Each Push method saves the fields it may change, sets new
 * values and returns a disposable that puts the saved values back. Disposing these in reverse
 * order of pushing unwinds to each earlier state. Workbook is derived from whatever is pushed, and
 * PushDataSource resolves names against the current Workbook, so a workbook, worksheet or
 * dashboard must be pushed first for names to match anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    /// <summary>
    /// This holds important information that client search handlers might want to know about
    /// </summary>
    public sealed class DependencySearchResultContext : IDependencySearchResultContext
    {
        public Workbook Workbook { get; private set; }
        public Workbook.WorksheetsLocalType.WorksheetLocalType Worksheet { get; private set; }
        public Workbook.DashboardsLocalType.DashboardLocalType Dashboard { get; private set; }
        public string DataSourceName { get; private set; }
        public IEnumerable<WorkbookDataSources.DataSourceLocalType> DataSources { get; private set; }

        /// <summary>
        /// DataSources is set to an empty sequence rather than null, so enumerating it after a
        /// reset yields nothing.
        /// </summary>
        internal void Reset()
        {
            Workbook = null;
            Worksheet = null;
            Dashboard = null;
            DataSources = Enumerable.Empty<WorkbookDataSources.DataSourceLocalType>();
            DataSourceName = null;
        }

        /// <summary>
        /// Only Workbook changes here, yet the restore action brings back all five fields, so
        /// dispose also undoes any data source, worksheet or dashboard changes left in place since
        /// this push.
        /// </summary>
        internal IDisposable PushWorkbook(Workbook workbook)
        {
            var oldWorkbook = Workbook;
            var oldDataSources = DataSources;
            var oldDataSourceName = DataSourceName;
            var oldWorksheet = Worksheet;
            var oldDashboard = Dashboard;
            Workbook = workbook;
            return new Popper(() =>
            {
                Workbook = oldWorkbook;
                DataSources = oldDataSources;
                DataSourceName = oldDataSourceName;
                Worksheet = oldWorksheet;
                Dashboard = oldDashboard;
            });
        }

        internal IDisposable PushDataSources(string dataSourceName, IEnumerable<WorkbookDataSources.DataSourceLocalType> dataSources)
        {
            var oldWorkbook = Workbook;
            var oldDataSources = DataSources;
            var oldDataSourceName = DataSourceName;
            var oldWorksheet = Worksheet;
            var oldDashboard = Dashboard;
            DataSources = dataSources;
            DataSourceName = dataSourceName;
            // Workbook is cleared first, so a null or empty list, or one where no entry has a
            // parent workbook, leaves it null instead of the previous value; the first entry with
            // a parent wins.
            Workbook = null;
            if (dataSources != null)
                foreach (var dataSource in dataSources)
                {
                    Workbook = dataSource.FindParentWorkbook();
                    if (Workbook != null)
                        break;
                }
            return new Popper(() =>
            {
                Workbook = oldWorkbook;
                DataSources = oldDataSources;
                DataSourceName = oldDataSourceName;
                Worksheet = oldWorksheet;
                Dashboard = oldDashboard;
            });
        }

        internal IDisposable PushDataSource(string dataSourceName)
        {
            // An empty name is treated as null, so both give an empty DataSources.
            if (dataSourceName == string.Empty)
                dataSourceName = null;
            var oldDataSources = DataSources;
            var oldDataSourceName = DataSourceName;
            // With a workbook and the name "Orders", every data source named "Orders" in any of
            // the workbook's data source collections is collected; ToArray fixes the matches at
            // push time. Workbook is not changed, so dispose restores only these two fields.
            DataSources = Workbook == null || dataSourceName == null
                ? Enumerable.Empty<WorkbookDataSources.DataSourceLocalType>()
                : Workbook.DataSources.SelectMany(dses => dses.FindAllByName(dataSourceName)).ToArray();
            DataSourceName = dataSourceName;
            return new Popper(() =>
            {
                DataSources = oldDataSources;
                DataSourceName = oldDataSourceName;
            });
        }

        internal IDisposable PushDataSourceIfAvailable(ColumnReferenceString columnId)
        {
            // A reference is pushed only when it is valid, is not a parameter and names a data
            // source; otherwise null is returned and nothing changes.
            if (columnId.IsValid && !columnId.IsParameter && columnId.DataSourceName != string.Empty)
                return PushDataSource(columnId.DataSourceName);
            else
                return null;
        }

        internal IDisposable PushDataSourceIfAvailable(string dataSourceName)
        {
            // Returns null for a null or empty name, leaving the current scope as it is.
            if (dataSourceName != null && dataSourceName != string.Empty)
                return PushDataSource(dataSourceName);
            else
                return null;
        }

        /// <summary>
        /// Entering a worksheet clears Dashboard and takes Workbook from the worksheet's parent; a
        /// null worksheet leaves Workbook null. DataSources is neither changed nor restored.
        /// </summary>
        internal IDisposable PushWorksheet(Workbook.WorksheetsLocalType.WorksheetLocalType worksheet)
        {
            var oldDashboard = Dashboard;
            var oldWorksheet = Worksheet;
            var oldWorkbook = Workbook;
            Dashboard = null;
            Worksheet = worksheet;
            Workbook = worksheet?.FindParentWorkbook();
            return new Popper(() =>
            {
                Dashboard = oldDashboard;
                Worksheet = oldWorksheet;
                Workbook = oldWorkbook;
            });
        }

        /// <summary>
        /// Mirrors PushWorksheet: entering a dashboard clears Worksheet and takes Workbook from the
        /// dashboard's parent.
        /// </summary>
        internal IDisposable PushDashboard(Workbook.DashboardsLocalType.DashboardLocalType dashboard)
        {
            var oilDashboards = Dashboard;
            var oldWorksheet = Worksheet;
            var oldWorkbook = Workbook;
            Dashboard = dashboard;
            Worksheet = null;
            Workbook = dashboard?.FindParentWorkbook();
            return new Popper(() =>
            {
                Dashboard = oilDashboards;
                Worksheet = oldWorksheet;
                Workbook = oldWorkbook;
            });
        }

        /// <summary>
        /// The interface exposes only the data source pushes; both forward to the internal
        /// overloads.
        /// </summary>
        IDisposable IDependencySearchResultContext.PushDataSourceIfAvailable(string dataSourceName)
            => PushDataSourceIfAvailable(dataSourceName);

        IDisposable IDependencySearchResultContext.PushDataSourceIfAvailable(ColumnReferenceString columnId)
            => PushDataSourceIfAvailable(columnId);

        sealed class Popper : IDisposable
        {
            readonly System.Action _action;
            bool _disposed;

            public Popper(System.Action action)
                => _action = action;

            /// <summary>
            /// The restore action runs at most once, so a repeated Dispose cannot roll back state
            /// set by a later push.
            /// </summary>
            public void Dispose()
            {
                if (_disposed)
                    return;

                _disposed = true;

                _action();
            }
        }
    }
}
