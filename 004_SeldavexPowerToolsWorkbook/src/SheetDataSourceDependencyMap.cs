/*
 * Builds, for every sheet in the given workbooks, the data sources and columns that sheet depends
 * on. Generate registers each sheet in one DependencySearch scope and seeds an empty
 * SheetDataSourceDependencies entry for it. It then attaches handlers that record each column and
 * data source the search reports against a sheet, and runs the search once. The handlers must be
 * attached before Execute, since results arrive only through those events.
 */
using System.Collections.Generic;
using System.Reflection;
using Seldavex.PowerTools.Workbook.Physical.Search;

namespace Seldavex.PowerTools.Workbook
{
    [Obfuscation(Exclude = true)]
    internal static class SheetDataSourceDependencyMap
    {
        public static IDictionary<Sheet, SheetDataSourceDependencies> Generate(params TableauFile[] workbooks)
        {
            var map = new Dictionary<Sheet, SheetDataSourceDependencies>();

            // A null array, or one holding only null workbooks, yields an empty map.
            if (workbooks != null)
            {
                var dependencySearch =
                    new DependencySearch
                    {
                        Options = new DependencySearchOptions { IgnoreColumnChildren = true }
                    };

                // Every sheet is keyed before the search runs, so the handlers can index the map
                // directly. A sheet that compares equal to one already added makes Dictionary.Add
                // throw ArgumentException.
                foreach (var file in workbooks)
                {
                    if (file == null) continue;
                    foreach (var sheet in file.Sheets)
                    {
                        dependencySearch.Scope.AddSheet(sheet);
                        map.Add(sheet, new SheetDataSourceDependencies());
                    }
                }

                dependencySearch.ColumnFound +=
                    (s, e) =>
                    {
                        // NOTE: We ignore the datasource children (i.e. table instances)
                        // when doing the column search, and explicitly assume all columns
                        // in a datasource are available to all sheets in that datasource.
                        if (e.Column != null && e.Context.Sheet != null)
                        {
                            // A found column also records its owning data source. The sets drop
                            // duplicates when the same column or data source is reported more than
                            // once.
                            map[e.Context.Sheet].ColumnIds.Add(e.Column.Id);
                            map[e.Context.Sheet].Columns.Add(e.Column);
                            map[e.Context.Sheet].DataSources.Add(e.Column.DataSource);
                        }
                    };

                dependencySearch.DataSourceFound +=
                    (s, e) =>
                    {
                        // NOTE: We ignore the datasource children (i.e. table instances)
                        // when doing the column search, and explicitly assume all columns
                        // in a datasource are available to all sheets in that datasource.
                        if (e.DataSource != null && e.Context.Sheet != null)
                        {
                            map[e.Context.Sheet].DataSources.Add(e.DataSource);
                        }
                    };

                dependencySearch.Execute();
            }

            return map;
        }

        /// <summary>
        /// Per-sheet result holder: three sets that start empty and are filled by the Generate
        /// handlers. The getters hand out the live sets, not copies.
        /// </summary>
        public sealed class SheetDataSourceDependencies
        {
            private readonly HashSet<DataSource> _dataSources;
            private readonly HashSet<ColumnBase> _columns;
            private readonly HashSet<ColumnReferenceString> _columnIds;

            internal SheetDataSourceDependencies()
            {
                _dataSources = new HashSet<DataSource>();
                _columns = new HashSet<ColumnBase>();
                _columnIds = new HashSet<ColumnReferenceString>();
            }

            public ISet<DataSource> DataSources
            {
                get { return _dataSources; }
            }

            public ISet<ColumnBase> Columns
            {
                get { return _columns; }
            }

            public ISet<ColumnReferenceString> ColumnIds
            {
                get { return _columnIds; }
            }
        }
    }
}
