/*
 * Carries the raw connection XML, the file resolver and the owning data source that a connection
 * is built from. Each argument goes through AgainstNull before it is stored, and the private
 * setters leave the properties fixed outside this class.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Reflection;

    using Seldavex.PowerTools.Workbook.Physical;

    [Obfuscation(Exclude = true)]
    internal sealed class DataSourceConnectionContext : IDataSourceConnectionContext
    {
        internal DataSourceConnectionContext(
            IRawDataSourceConnection rawConnectionFfsXmlSet,
            IFileResolver fileResolver,
            IDataSource dataSource)
        {
            this.RawConnectionFfsXmlSet = rawConnectionFfsXmlSet.AgainstNull("rawConnectionFfsXmlSet");
            this.FileResolver = fileResolver.AgainstNull("fileResolver");
            this.DataSource = dataSource.AgainstNull("dataSource");
        }

        public IRawDataSourceConnection RawConnectionFfsXmlSet { get; private set; }
        public IFileResolver FileResolver { get; private set; }
        public IDataSource DataSource { get; private set; }
    }
}
