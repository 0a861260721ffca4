namespace Seldavex.PowerTools.Workbook.Connections;

using System.Collections.Generic;
using Relations;
using Physical;

/// <summary>
///   Represents a Greenplum connection in a workbook, and allows for transformation of
///   the connection to an input data set (select SQL table, view or query).
/// </summary>
[SeldavexConnectionType("greenplum")]
public sealed class EmcGreenplumConnection : Connection, ISecureConnection,
                                             IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection,
                                             ITableSpecificConnection, IServerConnection, IServerNameConnection, IDatabaseConnection, ISupportInitialSql
{
    private readonly ICustomSqlConnection _customSql;
    private readonly ITableSpecificConnection _tables;

    /// <summary>
    /// Both helpers wrap this same connection. Tables are read as TableNameConnectionRelation
    /// entries.
    /// </summary>
    internal EmcGreenplumConnection(IRawDataSourceConnection xml) : base(xml)
    {
        _customSql = new CustomSqlConnectionHelper(this);
        _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
    }

    /// <summary>
    /// Initial SQL is stored as the connection's one-time SQL attribute.
    /// </summary>
    public string InitialSql { get => RawOneTimeSql; set => RawOneTimeSql = value; }

    /// <summary>
    ///   Gets or sets the name of the Greenplum server.
    /// </summary>
    /// <value>The Greenplum server. Can be in IPv4 or IPv6 format, or as a DNS entry or a name.</value>
    public string? Server { get => RawServer; set => RawServer = value; }

    /// <summary>
    ///   Gets or sets the port that the Greenplum server listens on.
    /// </summary>
    /// <value>The port.</value>
    public int? Port { get => RawPort; set => RawPort = value; }

    /// <summary>
    ///   Gets or sets the name of the Greenplum database.
    /// </summary>
    /// <value>The name of the Greenplum database.</value>
    public string? DatabaseName { get => RawDatabaseName; set => RawDatabaseName = value; }

    public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

    public IConnectionRelation[] GetTables() => _tables.GetTables();

    public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

    /// <summary>
    ///   Gets or sets the Greenplum user name.
    /// </summary>
    /// <value>The Greenplum user name.</value>
    public string? Username { get => RawUsername; set => RawUsername = value; }

    /// <summary>
    ///   Gets or sets the Greenplum username's password.
    /// </summary>
    /// <value>The Greenplum password.</value>
    public string? Password { get => RawPassword; set => RawPassword = value; }
}
