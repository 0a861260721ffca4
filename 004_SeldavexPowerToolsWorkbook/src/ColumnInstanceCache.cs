/*
 * Indexes column instances by Id so that references can be resolved back to them. The static
 * loaders walk every known column of one data source, or of all of a workbook's data sources, and
 * add each column instance. Only the first instance seen for a given Id is kept; later ones are
 * ignored. Keys are compared with ColumnReferenceNameComparer, so lookups follow that comparer's
 * rules rather than the type's default equality.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    internal class ColumnInstanceCache
    {
        private readonly Dictionary<ColumnReferenceString, ColumnInstance> _cache;

        private ColumnInstanceCache()
        {
            _cache = new Dictionary<ColumnReferenceString, ColumnInstance>(ColumnReferenceNameComparer.Instance);
        }

        public static ColumnInstanceCache LoadFromWorkbook(TableauFile workbook)
        {
            if (workbook == null)
            {
                throw new ArgumentNullException(nameof(workbook));
            }

            ColumnInstanceCache cache = new ColumnInstanceCache();
            foreach (DataSource ds in workbook.DataSources)
            {
                PopulateFromDataSource(cache, ds);
            }

            return cache;
        }

        public static ColumnInstanceCache LoadFromDataSource(DataSource dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException(nameof(dataSource));
            }

            ColumnInstanceCache cache = new ColumnInstanceCache();
            PopulateFromDataSource(cache, dataSource);
            return cache;
        }

        private static void PopulateFromDataSource(ColumnInstanceCache cache, DataSource dataSource)
        {
            if (cache == null)
            {
                throw new ArgumentNullException(nameof(cache));
            }

            if (dataSource == null)
            {
                throw new ArgumentNullException(nameof(dataSource));
            }

            foreach (ColumnBase column in dataSource.KnownColumns)
            {
                foreach (var ci in column.GetColumnInstances())
                {
                    if (!cache._cache.ContainsKey(ci.Id))
                    {
                        cache._cache.Add(ci.Id, ci);
                    }
                }
            }
        }

        /// <summary>
        /// Invalid references and parameter references return null. A reference with no data source
        /// name is qualified with the context's name before lookup; for example, with a context
        /// named X, a bare column reference is looked up as X plus that column name. With no
        /// context, such a reference returns null. A qualified reference is looked up as given.
        /// </summary>
        public ColumnInstance Find(ColumnReferenceString columnInstanceId, DataSource dataSourceContext)
        {
            if (!columnInstanceId.IsValid ||
                columnInstanceId.IsParameter)
            {
                return null;
            }

            ColumnInstance retVal = null;
            if (string.IsNullOrEmpty(columnInstanceId.DataSourceName))
            {
                if (dataSourceContext != null)
                {
                    _cache.TryGetValue(new ColumnReferenceString(dataSourceContext.Name, columnInstanceId.ColumnName), out retVal);
                }
            }
            else
            {
                _cache.TryGetValue(columnInstanceId, out retVal);
            }

            return retVal;
        }
    }
}
