/*
 * Reports a document version from a set of local data source elements. Elements are checked in
 * order, and the first Version that yields a non-empty default value wins. The result is null when
 * the set is empty or no element has a version.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DataSourceVersion : IDataSourceVersion
    {
        private readonly IEnumerable<DataSourceLocalType> _ffsXmlSet;

        public DataSourceVersion(IEnumerable<DataSourceLocalType> ffsXmlSet)
        {
            _ffsXmlSet = ffsXmlSet;
        }

        public string DocumentVersion
        {
            get
            {
                foreach (var ffXmlDataSource in _ffsXmlSet)
                {
                    var version = ffXmlDataSource.Version.DefaultNonEmptyValue();
                    if (version != null) return version;
                }
                return null;
            }
        }
    }
}
