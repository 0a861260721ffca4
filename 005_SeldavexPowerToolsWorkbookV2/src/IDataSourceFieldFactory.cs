/*
 * Builds one datasource field from a set of raw column elements for the given datasource.
 */
using System.Collections.Generic;
using Physical = Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IDataSourceFieldFactory
    {
        IDataSourceField Create(IEnumerable<Physical.Column> columnFfsXmlSet, IDataSource dataSource, IFormattedTextStringRenderer renderer);
    }
}
