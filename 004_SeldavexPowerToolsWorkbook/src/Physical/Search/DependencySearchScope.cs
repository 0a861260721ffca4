using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    /// <summary>
    /// The XML elements an XML-level dependency search walks: actions, columns, data sources, windows,
    /// worksheets and dashboards, each held once in the order it was added.
    /// </summary>
    public sealed class DependencySearchScope
    {
        private readonly List<Workbook.ActionsLocalType.ActionLocalType> _actions = new List<Workbook.ActionsLocalType.ActionLocalType>();
        private readonly List<Workbook.ActionsLocalType.EditGroupActionLocalType> _editGroupActions = new List<Workbook.ActionsLocalType.EditGroupActionLocalType>();
        private readonly List<Column> _columns = new List<Column>();
        private readonly List<WorkbookDataSources.DataSourceLocalType> _dataSources = new List<WorkbookDataSources.DataSourceLocalType>();
        private readonly List<Workbook.WindowsLocalType.WindowLocalType> _windows = new List<Workbook.WindowsLocalType.WindowLocalType>();
        private readonly List<Workbook.WorksheetsLocalType.WorksheetLocalType> _worksheets = new List<Workbook.WorksheetsLocalType.WorksheetLocalType>();
        private readonly List<Workbook.DashboardsLocalType.DashboardLocalType> _dashboards = new List<Workbook.DashboardsLocalType.DashboardLocalType>();
        private readonly List<Workbook> _searchActionDataSources = new List<Workbook>();

        public IEnumerable<Workbook.ActionsLocalType.ActionLocalType> Actions => _actions;

        public IEnumerable<Workbook.ActionsLocalType.EditGroupActionLocalType> EditGroupActions => _editGroupActions;

        public IEnumerable<Column> Columns => _columns;

        public IEnumerable<WorkbookDataSources.DataSourceLocalType> DataSources => _dataSources;

        public IEnumerable<Workbook.WindowsLocalType.WindowLocalType> Windows => _windows;

        public IEnumerable<Workbook.WorksheetsLocalType.WorksheetLocalType> Worksheets => _worksheets;

        public IEnumerable<Workbook.DashboardsLocalType.DashboardLocalType> Dashboards => _dashboards;

        /// <summary>Workbooks whose action data-source lists are searched as well.</summary>
        public IEnumerable<Workbook> SearchActionDataSources => _searchActionDataSources;

        private static void AddOnce<T>(List<T> list, T item, string name)
        {
            if (item == null)
            {
                throw new ArgumentNullException(name);
            }

            if (!list.Contains(item))
            {
                list.Add(item);
            }
        }

        public void AddColumn(Column column) => AddOnce(_columns, column, nameof(column));

        public void AddWorksheet(Workbook.WorksheetsLocalType.WorksheetLocalType worksheet) => AddOnce(_worksheets, worksheet, nameof(worksheet));

        public void AddDashboard(Workbook.DashboardsLocalType.DashboardLocalType dashboard) => AddOnce(_dashboards, dashboard, nameof(dashboard));
    }
}
