/*
 * Wraps a "bigquery" raw record, exposing project, dataset, ODBC driver and credentials as string
 * properties that read and write record fields. Table listing and custom SQL queries are handed to
 * helpers built from the same record in the constructor.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("bigquery")]
    public sealed class GoogleBigQueryConnection : DataSourceConnection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ITableSpecificConnection, ICustomSqlConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        /// <summary>
        /// The helpers keep a reference to Raw, so later calls reflect the record's current
        /// contents.
        /// </summary>
        internal GoogleBigQueryConnection(IDataSourceConnectionContext context) : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        public string Project
        {
            get => GetRawString(c => c.Project);
            set => SetRawString(c => c.Project, value);
        }

        /// <summary>
        /// The dataset is stored in the record's BqSchema field, so code that reads the schema sees
        /// the dataset.
        /// </summary>
        public string Dataset
        {
            get => GetRawString(c => c.BqSchema);
            set => SetRawString(c => c.BqSchema, value);
        }

        public string OdbcDriver
        {
            get => GetRawString(c => c.OdbcDriver);
            set => SetRawString(c => c.OdbcDriver, value);
        }

        public string Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }

        /// <summary>
        /// These three methods only pass the call on to the helpers built in the constructor.
        /// </summary>
        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

        public IConnectionRelation[] GetTables() => _tables.GetTables();

        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();


    }
}
