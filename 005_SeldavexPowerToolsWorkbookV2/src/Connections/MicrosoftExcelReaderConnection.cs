/*
 * Exposes an Excel reader connection that carries only a FileName, stored in a raw field, and
 * creates ADO.NET connections through the shared Excel provider name. BuildConnectionString passes
 * this object and FileResolver to ExcelConnectionStringHelper. CreateConnection obtains a
 * DbConnection from the provider helper and then assigns that string to it.
 */
using System.Runtime.Versioning;
using System.Data.Common;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("excel-reader")]
    public sealed class MicrosoftExcelReaderConnection : DataSourceConnection, IFileBasedConnection, IDbProviderConnection
    {
        private readonly DbProviderConnectionHelper _dbProvider;

        internal MicrosoftExcelReaderConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            _dbProvider = new DbProviderConnectionHelper(ExcelConnectionStringHelper.ProviderName);
        }

        public string FileName
        {
            get => GetRawString(c => c.FileName);
            set => SetRawString(c => c.FileName, value);
        }

        [SupportedOSPlatform("windows")]
        public string BuildConnectionString() => ExcelConnectionStringHelper.BuildConnectionString(this, FileResolver);

        /// <summary>
        /// Determines if the connection provider can produce a valid <see cref="DbConnection"/> object.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public bool IsDbProviderAvailable() => _dbProvider.IsDbProviderAvailable() && ExcelConnectionStringHelper.IsProviderInstalled();

        public DbProviderFactory GetDbProviderFactory() => _dbProvider.GetDbProviderFactory();
        
        [SupportedOSPlatform("windows")]
        public DbConnection CreateConnection()
        {
            var conn = _dbProvider.CreateConnection();
            // The connection is returned with its connection string set but not opened.
            conn.ConnectionString = BuildConnectionString();
            return conn;
        }
    }
}
