using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Represents a connection to a IBM Netezza.
/// </summary>
[SeldavexConnectionType("netezza")]
public sealed class IbmNetezzaConnection : Connection,
                                            ISecureConnection,
                                            IUserConnection,
                                            IPasswordProtectedConnection,
                                            ICustomSqlConnection,
                                            ITableSpecificConnection,
                                            IServerConnection,
                                            IServerNameConnection,
                                            IDatabaseConnection
{
    private readonly ICustomSqlConnection _customSql;
    private readonly ITableSpecificConnection _tables;

    /// <summary>
    /// Netezza has the same layout as DB2 but no initial SQL support.
    /// </summary>
    internal IbmNetezzaConnection(IRawDataSourceConnection xml)
        : base(xml)
    {
        _customSql = new CustomSqlConnectionHelper(this);
        _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
    }

    /// <summary>
    /// Gets or sets the IBM Netezzaserver name or IP address.
    /// </summary>
    public string Server
    {
        get { return RawServer; }
        set { RawServer = value; }
    }

    /// <summary>
    /// Gets or sets the server listening port, or <c>null</c> if the workbook is using the default port. In tests
    /// done the default port is often 5480.
    /// </summary>
    public int? Port
    {
        get { return RawPort; }
        set { RawPort = value; }
    }

    /// <inheritdoc />
    public string DatabaseName
    {
        // The database name uses RawDatabaseName, which is separate from the schema in RawSchema.
        get { return RawDatabaseName; }
        set { RawDatabaseName = value; }
    }

    /// <summary>
    /// Gets or sets the IBM Netezza extract connection schema. May be <c>null</c>.
    /// </summary>
    public string Schema
    {
        // Schema is stored independently of DatabaseName, so setting one leaves the other as it
        // is.
        get { return RawSchema; }
        set { RawSchema = value; }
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
