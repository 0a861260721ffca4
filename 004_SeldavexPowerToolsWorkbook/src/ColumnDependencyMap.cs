/*
 * For every known column in every data source of the given workbooks, builds the set of data
 * sources, resolved columns and column references that column depends on. Each column gets its own
 * DependencySearch scoped to that column. The search's events feed the column's ColumnDependencies
 * entry, which is created before the search runs so the handlers can index into the map. A null
 * array or null workbooks are skipped, so no input gives an empty map.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Seldavex.PowerTools.Workbook
{
    [Obfuscation(Exclude = true)]
    internal static class ColumnDependencyMap
    {
        public static IDictionary<ColumnBase, ColumnDependencies> Generate(params TableauFile[] workbooks)
        {
            Dictionary<ColumnBase, ColumnDependencies> map = new Dictionary<ColumnBase, ColumnDependencies>();
            if (workbooks != null)
            {
                foreach (var w in workbooks)
                {
                    if (w == null)
                    {
                        continue;
                    }

                    foreach (var ds in w.DataSources)
                    {
                        foreach (var column in ds.KnownColumns)
                        {
                            // Dictionary.Add throws if an equal column is already a key, for
                            // example when the same workbook is passed twice. The column's own
                            // data source is added first, so it is always in DataSources.
                            map.Add(column, new ColumnDependencies());
                            map[column].DataSources.Add(column.DataSource);

                            DependencySearch search = new DependencySearch();
                            search.Scope.AddColumn(column);
                            search.ColumnFound += (s, e) =>
                            {
                                // Unresolved hits are skipped here but still reach ColumnIds
                                // below, so ColumnIds can hold references with no matching entry
                                // in Columns.
                                if (e.Column != null)
                                {
                                    map[column].Columns.Add(e.Column);
                                }

                                map[column].ColumnIds.Add(new ColumnReferenceString(e.DataSourceName, e.ColumnName));
                            };
                            search.DataSourceFound += (s, e) =>
                            {
                                if (e.DataSource != null)
                                {
                                    map[column].DataSources.Add(e.DataSource);
                                }
                            };
                            search.Execute();
                        }
                    }
                }
            }

            return map;
        }

        public sealed class ColumnDependencies
        {
            private readonly HashSet<DataSource> _dataSources;
            private readonly HashSet<ColumnBase> _columns;
            private readonly HashSet<ColumnReferenceString> _columnIds;

            internal ColumnDependencies()
            {
                _dataSources= new HashSet<DataSource>();
                _columns = new HashSet<ColumnBase>();
                _columnIds = new HashSet<ColumnReferenceString>();
            }

            public ISet<DataSource> DataSources => _dataSources;

            public ISet<ColumnBase> Columns => _columns;

            public ISet<ColumnReferenceString> ColumnIds => _columnIds;
        }
    }
}
