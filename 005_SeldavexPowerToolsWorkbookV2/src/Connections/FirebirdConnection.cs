/*
 * Maps a "firebird" raw record onto both a server-and-database view and a file-based view. One
 * DbName field holds either the database name or the file name. IsUsingAFile, which tests only
 * whether Server is null, decides which of the DatabaseName and FileName getters returns it; the
 * other returns null. Table listing and custom SQL are handed to helpers built from the raw
 * record.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("firebird")]
    public sealed class FirebirdConnection : DataSourceConnection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection, ITableSpecificConnection, IFileBasedConnection, IDatabaseConnection
    {
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        internal FirebirdConnection(IDataSourceConnectionContext context) : base(context)
        {
            _customSql = new CustomSqlConnectionHelper(Raw);
            _tables = new TableRelationHelper<TableNameConnectionRelation>(Raw);
        }

        public string Server
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        public string DatabaseName
        {
            get => IsUsingAFile() ? null : GetRawString(c => c.DbName);
            set
            {
                // A null Server is replaced with an empty string before DbName is written.
                // IsUsingAFile compares only against null, so an empty server counts as server
                // mode.
                Server = Server ?? string.Empty;
                SetRawString(c => c.DbName, value);
            }
        }

        public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

        public IConnectionRelation[] GetTables() => _tables.GetTables();

        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

        public string FileName
        {
            get => IsUsingAFile() ? GetRawString(c => c.DbName) : null;
            // Unlike the DatabaseName setter, this leaves Server untouched. The value reads back
            // through FileName only while Server is null.
            set => SetRawString(c => c.DbName, value);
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
        /// Null means file mode. Any other value, including an empty string, means server mode.
        /// </summary>
        private bool IsUsingAFile()
        {
            return Server == null;
        }
    }
}
