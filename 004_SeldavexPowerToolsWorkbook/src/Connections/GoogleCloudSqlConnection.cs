using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Google Cloud SQL connection with server, port, database, credentials, tables and SSL. It has no
/// custom SQL support.
/// </summary>
[SeldavexConnectionType("googlecloudsql")]
public sealed class GoogleCloudSqlConnection : Connection,
                                                IServerConnection,
                                                IServerNameConnection,
                                                IDatabaseConnection,
                                                ISecureConnection,
                                                IUserConnection,
                                                IPasswordProtectedConnection,
                                                ITableSpecificConnection,
                                                ISslConnection
{
    private readonly ITableSpecificConnection _tables;
    private readonly ISslConnection _sslConnectionHelper;

    internal GoogleCloudSqlConnection(Physical.IRawDataSourceConnection xml)
        : base(xml)
    {
        _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
        // SSL is stored through the SSL-mode helper, unlike the Hadoop connections, which use the
        // use-SSL helper. The XML representation differs per connector.
        _sslConnectionHelper = new SslModeConnectionHelper(this);
    }

    /// <summary>
    /// Gets or sets the server name or IP address.
    /// </summary>
    public string Server
    {
        get { return RawServer; }
        set { RawServer = value; }
    }

    /// <summary>
    /// Gets or sets the server listening port, or <c>null</c> if the workbook is using the default port.
    /// </summary>
    public int? Port
    {
        get { return RawPort; }
        set { RawPort = value; }
    }

    /// <inheritdoc />
    public string DatabaseName
    {
        get { return RawDatabaseName; }
        set { RawDatabaseName = value; }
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
    public bool RequiresSsl
    {
        get { return _sslConnectionHelper.RequiresSsl; }
        set { _sslConnectionHelper.RequiresSsl = value; }
    }
}
