/*
 * Builds one datasource set from a set of raw group elements.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IDataSourceSetFactory
    {
        IDataSourceSet Create(IEnumerable<Physical.Group> groupFfsXmlSet, IDataSource dataSource);
    }
}
