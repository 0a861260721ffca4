using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Connection type for Aster Cluster data sources
    /// </summary>
    [SeldavexConnectionType("asterncluster")]
    public sealed class AsterDatabaseConnection : Connection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection,
        ITableSpecificConnection, ISupportInitialSql, IServerConnection, IServerNameConnection, IDatabaseConnection
    {
        /// <summary>
        /// Helpers are created in the constructor over this instance and reused for every table and
        /// custom SQL lookup.
        /// </summary>
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        /// <summary>
        /// Use when creating a connection.
        /// </summary>
        /// <param name="wrappedXml">The wrapped XML.</param>
        internal AsterDatabaseConnection(IRawDataSourceConnection wrappedXml)
            : base(wrappedXml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            // Tables are matched by plain table name rather than a schema-prefixed name.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
        }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>The server.</value>
        public string Server
        {
            get { return this.RawServer; }
            set { this.RawServer = value; }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public int? Port
        {
            get { return this.RawPort; }
            set { this.RawPort = value; }
        }

        /// <summary>
        /// Gets or sets the name of the database.
        /// </summary>
        /// <value>The name of the database.</value>
        public string DatabaseName
        {
            // Unlike the Drill connections, the database name here has its own attribute, separate
            // from the schema.
            get { return this.RawDatabaseName; }
            set { this.RawDatabaseName = value; }
        }

        /// <summary>
        /// Gets or sets the schema name.
        /// </summary>
        /// <value>The schema.</value>
        public string Schema
        {
            // Schema is stored independently of DatabaseName, so changing one leaves the other
            // untouched.
            get { return this.RawSchema; }
            set { this.RawSchema = value; }
        }

        /// <summary>
        /// Gets or sets the initial sql.
        /// </summary>
        /// <value>The initial sql.</value>
        public string InitialSql
        {
            // Initial SQL maps to the one-time SQL attribute, run once when the connection opens.
            get { return this.RawOneTimeSql; }
            set { this.RawOneTimeSql = value; }
        }

        /// <summary>
        /// retrieve all tables associated with this connection
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetTableNames()
        {
            return _tables.GetTableNames();
        }

        /// <summary>
        /// retrieve logical tables and relations
        /// </summary>
        /// <returns></returns>
        public IConnectionRelation[] GetTables()
        {
            return _tables.GetTables();
        }

        /// <summary>
        /// Gets the custom sql queries associated with this connection
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
        {
            return _customSql.GetCustomSqlQueries();
        }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username
        {
            get
            {
                return RawUsername;
            }
            set
            {
                RawUsername = value;
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get
            {
                return RawPassword;
            }
            set
            {
                RawPassword = value;
            }
        }
    }
}
