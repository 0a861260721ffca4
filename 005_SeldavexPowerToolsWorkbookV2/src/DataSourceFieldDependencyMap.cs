/*
 * Builds, for every field of every given workbook's data sources, a record of the data sources,
 * fields and sets that field depends on. For each field a fresh DependencySearch is seeded with
 * the field's raw columns. Its ColumnFound and DataSourceFound handlers resolve each reported name
 * through the same workbook's data sources and add the hits to that field's Dependencies entry. A
 * null array or null workbook entries are skipped, which can leave the map empty.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;
    using System.Reflection;
    using Seldavex.PowerTools.Workbook.Physical.Search;

    [Obfuscation(Exclude = true)]
    internal static class DataSourceFieldDependencyMap
    {
        /// <summary>
        /// Generate a utility to allow input for fields to determine their dependencies against other fields or sets.
        /// The IDictionary allows users to ask "What is this IFieldInfo referred to for its dependencies?"
        /// The return value of the get value allows users to ask "What does this IFieldInfo depend on?". Dependencies
        /// are listed as IDataSources, IFieldInfos, or IDataSourceSet.
        /// </summary>
        /// <param name="workbooks">All relevant workbooks to evaluate dependencies against.</param>
        /// <returns>A generated map of dependencies for all IFieldInfos for each provided workbook.</returns>
        public static IDictionary<IFieldInfo, IDependencies> Generate(params IWorkbookFile[] workbooks)
        {
            // Keys are the field objects themselves, and Add throws if a key equal to an existing
            // one comes up again instead of overwriting it.
            var map = new Dictionary<IFieldInfo, IDependencies>();
            if (workbooks != null)
            {
                foreach (var workbook in workbooks)
                {
                    if (workbook != null)
                    {
                        foreach (var dataSource in workbook.DataSources)
                        {
                            foreach (var field in dataSource.Fields)
                            {
                                // First, create our dependency store.
                                map.Add(field, new Dependencies());
                                // Each field always lists its own data source as a dependency.
                                map[field].DataSources.Add(field.DataSource);

                                // A new search per field keeps the handlers below bound to this
                                // field's entry only.
                                var dependencySearch = new DependencySearch();
                                foreach (var column in field.Raw)
                                {
                                    dependencySearch.Scope.AddColumn(column);
                                }

                                // A column reference is looked up as a field info first and as a
                                // set only if no field matches. Names that resolve to neither, or
                                // that point to a data source not found in this workbook, are
                                // dropped without error.
                                dependencySearch.ColumnFound += (object s, ColumnFoundEventArgs e) =>
                                {
                                    var workbookDataSourceField = workbook.DataSources.ByName(e.DataSourceName);
                                    if (workbookDataSourceField != null)
                                    {
                                        var fieldInfo = workbookDataSourceField.FieldInfo.ByName(e.ColumnName);
                                        if (fieldInfo != null)
                                        {
                                            map[field].Fields.Add(fieldInfo);
                                        }
                                        else
                                        {
                                            var workbookSet = workbookDataSourceField.Sets.ByName(e.ColumnName);
                                            if (workbookSet != null)
                                            {
                                                map[field].Sets.Add(workbookSet);
                                            }
                                        }
                                    }
                                };
                                // Data-source references resolve only within the current workbook,
                                // and the HashSet collapses repeats, including the field's own
                                // data source added earlier.
                                dependencySearch.DataSourceFound += (object s, DataSourceFoundEventArgs e) =>
                                {
                                    var workbookDataSource = workbook.DataSources.ByName(e.DataSourceName);
                                    if (workbookDataSource != null)
                                    {
                                        map[field].DataSources.Add(workbookDataSource);
                                    }
                                };
                                // Both handlers are attached before Execute so that any events it
                                // raises reach them.
                                dependencySearch.Execute();
                            }
                        }
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// Each kind of dependency is held in its own HashSet and exposed as an ISet, so callers
        /// read and add to the same sets and duplicates collapse. Only code in this assembly can
        /// create one.
        /// </summary>
        public sealed class Dependencies : IDependencies
        {
            private readonly HashSet<IDataSource> _dataSources;
            private readonly HashSet<IFieldInfo> _fields;
            private readonly HashSet<IDataSourceSet> _sets;

            internal Dependencies()
            {
                _dataSources = new HashSet<IDataSource>();
                _fields = new HashSet<IFieldInfo>();
                _sets = new HashSet<IDataSourceSet>();
            }

            public ISet<IDataSource> DataSources => _dataSources;

            public ISet<IFieldInfo> Fields => _fields;

            public ISet<IDataSourceSet> Sets => _sets;
        }
    }
}
