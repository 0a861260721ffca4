using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// IBM DB2 connection. It stores the database name and schema in separate raw fields.
/// </summary>
[SeldavexConnectionType("db2")]
public sealed class IbmDb2Connection : Connection,
                                        ISecureConnection,
                                        IUserConnection,
                                        IPasswordProtectedConnection,
                                        ICustomSqlConnection,
                                        ITableSpecificConnection,
                                        ISupportInitialSql,
                                        IServerConnection,
                                        IServerNameConnection,
                                        IDatabaseConnection
{
    private readonly ICustomSqlConnection _customSql;
    private readonly ITableSpecificConnection _tables;

    /// <summary>
    /// The table and custom SQL helpers are built once per instance and read the connection each
    /// time they are called.
    /// </summary>
    internal IbmDb2Connection(IRawDataSourceConnection xml)
        : base(xml)
    {
        _customSql = new CustomSqlConnectionHelper(this);
        _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
    }

    /// <summary>
    /// Gets or sets the IBM DB2 server name or IP address.
    /// </summary>
    public string Server
    {
        get { return RawServer; }
        set { RawServer = value; }
    }

    /// <summary>
    /// Gets or sets the server listening port, or <c>null</c> if the workbook is using the default port. In tests
    /// done the default port is often 4794.
    /// </summary>
    public int? Port
    {
        get { return RawPort; }
        set { RawPort = value; }
    }

    /// <inheritdoc />
    public string DatabaseName
    {
        // Unlike Hortonworks, DB2 keeps the database name and the schema apart, so the two can be
        // set independently.
        get { return RawDatabaseName; }
        set { RawDatabaseName = value; }
    }

    /// <summary>
    /// Gets or sets the IBM DB2 extract connection schema. May be <c>null</c>.
    ///  </summary>
    public string Schema
    {
        get { return RawSchema; }
        set { RawSchema = value; }
    }

    /// <summary>
    /// Gets or sets the initial query to execute after the connection has been made.
    /// </summary>
    public string InitialSql
    {
        get { return RawOneTimeSql; }
        set { RawOneTimeSql = value; }
    }

    /// <inheritdoc />
    public IEnumerable<string> GetTableNames()
    {
        return _tables.GetTableNames();
    }

    /// <inheritdoc />
    public IConnectionRelation[] GetTables()
    {
        return _tables.GetTables();
    }

    /// <inheritdoc />
    public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
    {
        return _customSql.GetCustomSqlQueries();
    }

    /// <summary>
    /// Gets the username. May be <c>null</c> for either no username or if there is no server.
    /// </summary>
    public string Username
    {
        get { return RawUsername; }
        set { RawUsername = value; }
    }

    /// <summary>
    /// Gets the password. A <see cref="Username" /> may be set without a password.
    /// May be <c>null</c> when there is no server, or when the password is not saved in the .twb file.
    /// </summary>
    public string Password
    {
        get { return RawPassword; }
        set { RawPassword = value; }
    }
}
