using System;
using System.Collections.Generic;
using System.Reflection;

namespace Seldavex.PowerTools.Workbook 
{
    [Obfuscation(Exclude = true)]
    internal static class CalculatedFieldDependencyMap
    {
        /// <summary>
        /// Gets a dictionary of a calculated field to the set of columns it depends on, directly or transitively.
        /// </summary>
        public static IDictionary<CalculatedField, CalculatedFieldDependencies> Generate(params TableauFile[] workbooks) {
            var map = new Dictionary<CalculatedField, CalculatedFieldDependencies>();

            // Null arrays and null workbooks are skipped.
            foreach (var workbook in workbooks ?? Array.Empty<TableauFile>()) 
                if(workbook != null)
                    foreach (var ds in workbook.DataSources) 
                        foreach (var col in ds.KnownColumns) 
                            if (col is CalculatedField calcField) {
                                // Dictionary.Add throws if the same calculated field turns up
                                // twice, for example when one workbook is passed two times.
                                map.Add(calcField, new CalculatedFieldDependencies());
                                // A field's own data source always counts as a dependency.
                                map[calcField].DataSources.Add(calcField.DataSource);

                                var calcSearch = new DependencySearch();
                                calcSearch.Scope.AddColumn(calcField);

                                // The handlers close over calcField, which is a fresh variable
                                // each loop, so each search fills only its own entry.
                                calcSearch.ColumnFound += (s, e) => {
                                    // caller is responsible for proper filtering
                                    // we may end up with a null column, for example if a dependent datasource is excluded via DataSourceFilter
                                    if (e.Column is { })
                                        map[calcField].Columns.Add(e.Column);
                                    // The id is recorded even when the column could not be
                                    // resolved, so ColumnIds can hold more entries than Columns.
                                    map[calcField].ColumnIds.Add(new ColumnReferenceString(e.DataSourceName, e.ColumnName, false));
                                };
                                calcSearch.DataSourceFound += (s, e) => {
                                    if (e.DataSource is { })
                                        map[calcField].DataSources.Add(e.DataSource);
                                };
                                calcSearch.Execute();
                            }

            return map;
        }
        
        /// <summary>
        /// The sets are exposed as mutable ISet views of private HashSets.
        /// </summary>
        public sealed class CalculatedFieldDependencies {
            private readonly HashSet<DataSource> _dataSources;
            private readonly HashSet<ColumnBase> _columns;
            private readonly HashSet<ColumnReferenceString> _columnIds;

            internal CalculatedFieldDependencies() {
                _dataSources = new HashSet<DataSource>();
                _columns = new HashSet<ColumnBase>();
                _columnIds = new HashSet<ColumnReferenceString>();
            }

            public ISet<DataSource> DataSources => _dataSources;

            /// <summary>
            /// A <code>ColumnBase</code> represents a set of usages of a column. Is not guaranteed to not be useful as a hashtable key, (is
            /// <code>Immutable</code>), but may be no longer correct if the underlying <code>Column%</code> instances change.
            /// </summary>
            public ISet<ColumnBase> Columns => _columns;

            public ISet<ColumnReferenceString> ColumnIds => _columnIds;
        }
    }
}
