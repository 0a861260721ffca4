namespace Seldavex.PowerTools.Workbook.Connections;

using System.Collections.Generic;
using Relations;
using Physical;

/// <summary>
///   Represents an Exasol connection in a workbook, and allows for transformation of
///   the connection to an input data set (select SQL table, view or query).
/// </summary>
[SeldavexConnectionType("exasolution")]
public sealed class ExaSolutionConnection : Connection,
                                             ISecureConnection, IUserConnection, IPasswordProtectedConnection, ICustomSqlConnection,
                                             ITableSpecificConnection, IServerConnection, IServerNameConnection, ISchemaAsDatabaseConnection, IDatabaseConnection, ISchemaConnection
{
    private readonly ICustomSqlConnection _customSql;
    private readonly ITableSpecificConnection _tables;

    /// <summary>
    /// Both helpers wrap this same connection. Tables are read as TableNameConnectionRelation
    /// entries.
    /// </summary>
    internal ExaSolutionConnection(IRawDataSourceConnection xml) : base(xml)
    {
        _customSql = new CustomSqlConnectionHelper(this);
        _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
    }

    /// <summary>
    ///   Gets or sets the name of the Exasol server.
    /// </summary>
    /// <value>The Exasol server. Can be in IPv4 or IPv6 format, or as a DNS entry or a name.</value>
    public string? Server { get => RawServer; set => RawServer = value; }

    /// <summary>
    ///   Gets or sets the port that the Exasol server listens on.
    /// </summary>
    /// <value>The port.</value>
    public int? Port { get => RawPort; set => RawPort = value; }

    /// <summary>
    ///   Gets or sets the name of the Exasol schema. The schema also serves as the database name.
    /// </summary>
    /// <value>The name of the schema.</value>
    public string? Schema { get => RawSchema; set => RawSchema = value; }

    public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

    public IConnectionRelation[] GetTables() => _tables.GetTables();

    public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

    /// <summary>
    ///   Gets or sets the Exasol user name.
    /// </summary>
    /// <value>The Exasol user name.</value>
    public string? Username { get => RawUsername; set => RawUsername = value; }

    /// <summary>
    ///   Gets or sets the Exasol username's password.
    /// </summary>
    /// <value>The Exasol password.</value>
    public string? Password { get => RawPassword; set => RawPassword = value; }

    /// <summary>
    /// For this connection the database name is the schema, so setting either one changes the same
    /// attribute.
    /// </summary>
    string? IDatabaseConnection.DatabaseName { get => Schema; set => Schema = value; }
}
