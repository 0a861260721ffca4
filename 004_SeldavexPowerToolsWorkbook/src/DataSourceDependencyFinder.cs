/*
 * Lists the column references a data source has on other data sources. A DependencySearch over the
 * whole data source collects references. References not found among the data source's own columns,
 * but resolved through the column instance cache, point at hidden local columns, and those columns
 * get a second search. The references are then qualified and filtered down to distinct ones that
 * name another data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
    internal static class DataSourceDependencyFinder
    {
        public static IList<ColumnReferenceString> GetColumnDependencies(DataSource dataSource, ColumnInstanceCache columnInstanceCache)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException(nameof(dataSource));
            }

            List<ColumnReferenceString> deps = new List<ColumnReferenceString>();
            DependencySearch search = new DependencySearch();
            search.Scope.AddDataSource(dataSource);
            search.ColumnFound += (sender, e) =>
            {
                deps.Add(new ColumnReferenceString(e.DataSourceName, e.ColumnName));
            };
            search.Execute();

            // Find hidden dependencies between local columns...
            var hiddenLocalColumns = new HashSet<ColumnBase>();
            // This loop sees only the first search's hits; the second search's hits are added
            // after it, so they are not checked again for further hidden columns.
            foreach (var dep in deps)
            {
                if (dataSource.FindColumn(dep) == null)
                {
                    var ci = columnInstanceCache.Find(dep, dataSource);
                    if (ci != null && ci.Column != null)
                    {
                        hiddenLocalColumns.Add(ci.Column);
                    }
                }
            }

            if (hiddenLocalColumns.Count > 0)
            {
                search = new DependencySearch();
                foreach (var hidden in hiddenLocalColumns)
                {
                    search.Scope.AddColumn(hidden);
                }
                search.ColumnFound += (sender, e) =>
                {
                    deps.Add(new ColumnReferenceString(e.DataSourceName, e.ColumnName));
                };
                search.Execute();
            }

            // We need the data source name to be present...
            for (var i = 0; i < deps.Count; ++i)
            {
                var dep = deps[i];
                if (dep.IsValid)
                {
                    dep = deps[i];
                    if (string.IsNullOrEmpty(dep.DataSourceName))
                    {
                        deps[i] = deps[i].ReplaceDataSourceName(deps[i].DataSourceName, dataSource.Name);
                    }
                }
            }

            // References carrying this data source's name, including unqualified ones rewritten
            // above, drop out here along with parameters and invalid ones. Duplicates are removed
            // using ColumnReferenceNameComparer.
            return deps.Where(x => x.IsValid && !x.IsParameter && !dataSource.Name.Equals(x.DataSourceName)).Distinct(ColumnReferenceNameComparer.Instance).ToList();
        }
    }
}
