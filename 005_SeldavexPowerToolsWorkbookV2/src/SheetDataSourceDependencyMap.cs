/*
 * Works out which data sources, fields and sets each worksheet, dashboard and storyboard in the
 * given workbooks uses. One dependency search gets the raw sheets of all workbooks in its scope,
 * while two tables record which wrapping sheet owns each raw object. The handlers are attached
 * before Execute and map each column or data-source hit back to its owning sheet. They also map it
 * to the data source objects of the workbook wrapping that raw workbook. A null array yields an
 * empty map, and null entries are skipped.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public static class SheetDataSourceDependencyMap
    {
        public static System.Collections.Generic.IDictionary<ISheet, IDependencies> Generate(params IWorkbookFile[] workbooks)
        {
            var map = new System.Collections.Generic.Dictionary<ISheet, IDependencies>();
            var worksheetMap = new System.Collections.Generic.Dictionary<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType, ISheet>();
            var dashboardMap = new System.Collections.Generic.Dictionary<Physical.Workbook.DashboardsLocalType.DashboardLocalType, ISheet>();
            if (workbooks != null)
            {
                var search = new Seldavex.PowerTools.Workbook.Physical.Search.DependencySearch();
                search.Options = new Physical.Search.DependencySearchOptions { IgnoreColumnChildren = true };

                foreach (var ffs in workbooks)
                {
                    if (ffs != null)
                    {
                        foreach (var sheet in ffs.Sheets.Worksheets)
                        {
                            // Dictionary.Add throws when a sheet is already present, so passing
                            // the same workbook twice fails here.
                            map.Add(sheet, new SheetDataSourceDependencies());
                            foreach (var worksheet in sheet.RawWorksheets)
                            {
                                search.Scope.AddWorksheet(worksheet);
                                // Raw objects are keys in these tables, and a reported raw object
                                // missing from them makes the handler's indexer throw
                                // KeyNotFoundException.
                                worksheetMap.Add(worksheet, sheet);
                            }
                        }
                        foreach (var dash in ffs.Sheets.Dashboards)
                        {
                            map.Add(dash, new SheetDataSourceDependencies());
                            foreach (var dashboard in dash.RawDashboards)
                            {
                                search.Scope.AddDashboard(dashboard);
                                dashboardMap.Add(dashboard, dash);
                            }
                        }
                        foreach (var storyboard in ffs.Sheets.Storyboards)
                        {
                            map.Add(storyboard, new SheetDataSourceDependencies());
                            foreach (var raw in storyboard.RawStoryboards)
                            {
                                // Raw storyboards are added to the scope as dashboards and share
                                // the dashboard table, so the handlers look them up in
                                // dashboardMap.
                                search.Scope.AddDashboard(raw);
                                dashboardMap.Add(raw, storyboard);
                            }
                        }
                    }
                }

                // For each column hit, the data source is recorded first. The column name is then
                // resolved as a field of that data source and, failing that, as one of its sets. A
                // name matching neither leaves only the data source recorded.
                search.ColumnFound += delegate (object s, Seldavex.PowerTools.Workbook.Physical.Search.ColumnFoundEventArgs e)
                {
                    ISheet? sheet = null;
                    // A worksheet context wins over a dashboard one, and a hit with neither is
                    // ignored.
                    if (e.Context.Worksheet != null)
                    {
                        sheet = worksheetMap[e.Context.Worksheet];
                    }
                    else if (e.Context.Dashboard != null)
                    {
                        sheet = dashboardMap[e.Context.Dashboard];
                    }

                    if (sheet == null)
                    {
                        return;
                    }
                    var xwb = e.Context.Workbook;
                    // Single throws if no workbook, or more than one, wraps this raw workbook; null
                    // entries in the array are passed over.
                    var ffs = System.Linq.Enumerable.Single(workbooks, (x) => x != null && object.ReferenceEquals(x.Raw, xwb));
                    // The name is resolved against the wrapping workbook, and a data source it
                    // does not know is skipped without error.
                    var ds = ffs.DataSources.ByName(e.DataSourceName);
                    if (ds is not null)
                    {
                        map[sheet].DataSources.Add(ds);
                        var column = ds.FieldInfo.ByName(e.ColumnName);
                        if (column != null)
                        {
                            map[sheet].Fields.Add(column);
                        }
                        else
                        {
                            var set = ds.Sets.ByName(e.ColumnName);
                            if (set != null)
                            {
                                map[sheet].Sets.Add(set);
                            }
                        }
                    }
                };

                // Records the data sources a sheet uses even when none of their columns is found,
                // using the same sheet and workbook lookup as ColumnFound.
                search.DataSourceFound += delegate (object s, Seldavex.PowerTools.Workbook.Physical.Search.DataSourceFoundEventArgs e)
                {
                    if (e.DataSource != null)
                    {
                        ISheet? sheet = null;
                        if (e.Context.Worksheet != null)
                        {
                            sheet = worksheetMap[e.Context.Worksheet];
                        }
                        else if (e.Context.Dashboard != null)
                        {
                            sheet = dashboardMap[e.Context.Dashboard];
                        }

                        if (sheet == null)
                        {
                            return;
                        }
                        var xwb = e.Context.Workbook;
                        var ffs = System.Linq.Enumerable.Single(workbooks, (x) => x != null && object.ReferenceEquals(x.Raw, xwb));
                        var ds = ffs.DataSources.ByName(e.DataSourceName);
                        if (ds is not null)
                        {
                            map[sheet].DataSources.Add(ds);
                        }
                    }
                };

                // Execute runs only after the scope is filled and both handlers are attached, so
                // hits during the search reach the handlers.
                search.Execute();
            }

            return map;
        }

        /// <summary>
        /// Per-sheet result made of three hash sets, so a data source, field or set found many
        /// times is kept once under its default equality. Only this assembly creates instances.
        /// </summary>
        public sealed class SheetDataSourceDependencies : IDependencies
        {
            private readonly System.Collections.Generic.ISet<IDataSource> _dataSources;
            private readonly System.Collections.Generic.ISet<IFieldInfo> _fields;
            private readonly System.Collections.Generic.ISet<IDataSourceSet> _sets;

            internal SheetDataSourceDependencies()
            {
                _dataSources = new System.Collections.Generic.HashSet<IDataSource>();
                _fields = new System.Collections.Generic.HashSet<IFieldInfo>();
                _sets = new System.Collections.Generic.HashSet<IDataSourceSet>();
            }
            public System.Collections.Generic.ISet<IDataSource> DataSources
            {
                get { return _dataSources; }
            }

            public System.Collections.Generic.ISet<IFieldInfo> Fields
            {
                get { return _fields; }
            }

            public System.Collections.Generic.ISet<IDataSourceSet> Sets
            {
                get { return _sets; }
            }
        }
    }
}
