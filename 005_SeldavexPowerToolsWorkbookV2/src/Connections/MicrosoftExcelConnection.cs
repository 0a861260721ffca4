/*
 * Maps an Excel connection's FileName and Password onto raw fields, lists custom SQL queries
 * through a helper built over Raw, and produces ADO.NET connections through a provider helper
 * keyed by the shared Excel provider name. CreateConnection gets a DbConnection from that helper
 * and then sets its connection string from BuildConnectionString, which hands this object and
 * FileResolver to ExcelConnectionStringHelper. The connection string, availability and creation
 * members are marked Windows-only.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using System.Runtime.Versioning;
using System.Data.Common;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("excel")]
    public class MicrosoftExcelConnection : DataSourceConnection, IFileBasedConnection, ICustomSqlConnection, IPasswordProtectedConnection, IDbProviderConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly DbProviderConnectionHelper _dbProvider;
        
        internal MicrosoftExcelConnection(IDataSourceConnectionContext context) 
            : base(context)
        {
            // The helpers are built after the base constructor has run, because they take the Raw
            // record it exposes.
            _customSql = new CustomSqlConnectionHelper(Raw);
            _dbProvider = new DbProviderConnectionHelper(ExcelConnectionStringHelper.ProviderName);
        }

        public string FileName
        {
            get => GetRawString(c => c.FileName);
            set => SetRawString(c => c.FileName, value);
        }

        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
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
            // The connection string is assigned after creation, so the file is resolved at this
            // call, and the connection is returned without being opened.
            conn.ConnectionString = BuildConnectionString();
            return conn;
        }
    }
}
