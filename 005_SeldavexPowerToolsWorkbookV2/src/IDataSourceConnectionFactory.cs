/*
 * Creates one connection from a context carrying its raw data, file resolver and datasource.
 */
using Physical = Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IDataSourceConnectionFactory
    {
        IDataSourceConnection Create(IDataSourceConnectionContext context);
    }
}
