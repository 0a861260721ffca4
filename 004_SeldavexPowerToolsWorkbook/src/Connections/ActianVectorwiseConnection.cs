using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Provides ways to read and write a data source for the Actian Vector connection class.
    /// </summary>
    [SeldavexConnectionType("vectorwise")]
    public sealed class ActianVectorwiseConnection : Connection, ISecureConnection, ICustomSqlConnection, ITableSpecificConnection, IServerConnection, IDatabaseConnection
    {
        /// <summary>
        /// Custom SQL and table reads are delegated to helpers that work on this connection.
        /// </summary>
        readonly ICustomSqlConnection _customSql;
        readonly ITableSpecificConnection _tables;

        /// <summary>
        /// The helpers keep a reference to this instance, so they read the connection's current XML
        /// rather than a copy.
        /// </summary>
        internal ActianVectorwiseConnection(IRawDataSourceConnection xml) : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            _tables = new Relations.TableRelationHelper<TableNameConnectionRelation>(this);
        }

        /// <summary>
        /// Gets or sets the server that will be used when connecting.
        /// </summary>
        public string Server
        {
            get { return RawServer; }
            set { RawServer = value; }
        }

        /// <summary>
        /// Gets or sets the port to connect to on the remote server.
        /// </summary>
        public int? Port
        {
            get { return RawPort; }
            set { RawPort = value; }
        }

        /// <summary>
        /// Gets or sets the name of the database.
        /// </summary>
        public string DatabaseName
        {
            get { return RawDatabaseName; }
            set { RawDatabaseName = value; }
        }

        /// <summary>
        /// Gets or sets the schema in the database.
        /// </summary>
        public string Schema
        {
            get { return RawSchema; }
            set { RawSchema = value; }
        }

        /// <summary>
        /// Gets all of the tables that are standard tables in the data source. Returns the names of the tables, not fully qualified names.
        /// </summary>
        /// <returns>A collection of the names of tables.</returns>
        public IEnumerable<string> GetTableNames()
        {
            return _tables.GetTableNames();
        }

        public IConnectionRelation[] GetTables()
        {
            return _tables.GetTables();
        }

        /// <summary>
        /// Returns a list of custom SQL queries referenced on the connection (connections can have multiple custom SQL queries).
        /// </summary>
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
        {
            return _customSql.GetCustomSqlQueries();
        }

        /// <summary>
        /// Gets or sets the username that is used to log in to the remote server.
        /// </summary>
        /// <remarks>PowerTools will not prompt for a username or password if they are left blank. It will attempt to login as a guest.</remarks>
        public string Username
        {
            get { return RawUsername; }
            set { RawUsername = value; }
        }

        /// <summary>
        /// Gets or sets the password that is passed when logging in to the remote server.
        /// </summary>
        public string Password
        {
            get { return RawPassword; }
            set { RawPassword = value; }
        }
    }
}
