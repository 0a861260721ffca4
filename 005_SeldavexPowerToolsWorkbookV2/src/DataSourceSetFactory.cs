/*
 * Builds a DataSourceSet from a sequence of groups and their data source, for each collection
 * lookup and enumeration.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DataSourceSetFactory : IDataSourceSetFactory
    {
        public IDataSourceSet Create(IEnumerable<Group> groupFfsXmlSet, IDataSource dataSource)
        {
            return new DataSourceSet(groupFfsXmlSet, dataSource);
        }
    }
}
