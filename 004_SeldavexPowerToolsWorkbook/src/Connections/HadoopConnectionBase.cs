using System.Collections.Generic;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Represents a base Hadoop data connection. This class is the base class for all types of Hadoop connections.
/// </summary>
public abstract class HadoopConnectionBase : Connection,
                                              ISecureConnection,
                                              IUserConnection,
                                              IPasswordProtectedConnection,
                                              ICustomSqlConnection,
                                              ITableSpecificConnection,
                                              ISupportInitialSql,
                                              IServerConnection,
                                              IServerNameConnection,
                                              IKerberosConnection,
                                              IServiceConnection,
                                              ISslConnection
{
    private readonly ICustomSqlConnection _customSql;
    private readonly ITableSpecificConnection _tables;
    private readonly IKerberosConnection _kerberosConnection;
    private readonly ISslConnection _sslConnection;

    internal HadoopConnectionBase(IRawDataSourceConnection xml)
        : base(xml)
    {
        // Kerberos and SSL are delegated so every Hadoop subtype shares one attribute layout.
        // Subclasses add only type-specific fields.
        _customSql = new CustomSqlConnectionHelper(this);
        _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
        _kerberosConnection = new KerberosConnectionHelper(this);
        _sslConnection = new UseSslConnectionHelper(this);
    }

    /// <summary>
    /// Gets or sets the authentication method to use when communicating to the HiveServers. Depending on the
    /// <see cref="Connection" />, this value determines which other properties are used or available.
    /// </summary>
    /// <seealso cref="RequiresSsl" />
    /// <seealso cref="Service" />
    /// <seealso cref="Realm" />
    /// <seealso cref="Username" />
    public HadoopAuthenticationType HadoopAuthenticationType
    {
        get
        {
            // The first connection with a parsable value wins. Connections whose value is missing
            // or unparsable are skipped.
            foreach (DataConnection c in RawCommonConnections)
            {
                var authType = c.AuthenticationType.DefaultParsableValue<HadoopAuthenticationType>();
                if (authType.HasValue)
                {
                    return authType.Value;
                }
            }

            // When no connection has a usable value, the result is None rather than an exception.
            return HadoopAuthenticationType.None;
        }
        set
        {
            // A null Tableau value means the attribute is removed from every connection, not
            // written as an empty value.
            var xmlValue = value.GetSeldavexValue();
            if (xmlValue == null)
            {
                foreach (DataConnection c in RawCommonConnections)
                {
                    c.AuthenticationType = null;
                }
            }
            else
            {
                // The enum's Tableau value is a numeric string stored as an int. It is parsed with
                // the XML culture so the result does not depend on the machine locale.
                this.SetRawValue<int?>(c => c.AuthenticationType, int.Parse(xmlValue, TableauCulture.XmlCulture));
            }
        }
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
    /// Gets or sets the server listening port, or <c>null</c> if the workbook is using the default port. In tests
    /// done the default port is often 10000.
    /// </summary>
    public int? Port
    {
        get { return RawPort; }
        set { RawPort = value; }
    }

    /// <summary>
    /// Gets or sets the server address.
    /// </summary>
    public string Server
    {
        get { return RawServer; }
        set { RawServer = value; }
    }

    /// <summary>
    /// Gets or sets the initial query to execute after the connection has been made. May be <c>null</c>.
    /// </summary>
    public string InitialSql
    {
        get { return RawOneTimeSql; }
        set { RawOneTimeSql = value; }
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

    /// <summary>
    /// Gets or sets a username, or <c>null</c> if no username is not used. May be set to <c>null</c> even when
    /// there is a valid <see cref="Server" /> name.
    /// </summary>
    public string Username
    {
        get { return RawUsername; }
        set { RawUsername = value; }
    }

    /// <inheritdoc />
    public string Service
    {
        get { return _kerberosConnection.Service; }
        set { _kerberosConnection.Service = value; }
    }

    /// <inheritdoc />
    public string Realm
    {
        get { return _kerberosConnection.Realm; }
        set { _kerberosConnection.Realm = value; }
    }

    /// <summary>
    /// Gets or sets the fully qualified domain name of the Hive server host.
    /// </summary>
    /// <remarks>
    /// <para>This is not to be confused with <see cref="ISslConnection.RequiresSsl" />. That property returns a
    /// value depending on if the workbook should use SSL, and this value determines a section of Kerberos.
    /// For example:
    /// Service Principal Name: ${Service}/{value}@{out Realm}.</para>
    /// </remarks>
    public string Fqdn
    {
        get { return _kerberosConnection.Fqdn; }
        set { _kerberosConnection.Fqdn = value; }
    }

    /// <inheritdoc />
    public bool RequiresSsl
    {
        get { return _sslConnection.RequiresSsl; }
        set { _sslConnection.RequiresSsl = value; }
    }

    /// <summary>
    /// Gets or sets the type of Hadoop service that is being connected with during the life of this connection.
    /// </summary>
    public HadoopType ConnectionType
    {
        // A missing or unparsable ConnectionType reads back as HiveServer, so the getter never
        // returns null.
        get { return this.GetRawEnum<HadoopType>(c => c.ConnectionType) ?? HadoopType.HiveServer; }
        set { this.SetRawEnum<HadoopType>(c => c.ConnectionType, value); }
    }
}
