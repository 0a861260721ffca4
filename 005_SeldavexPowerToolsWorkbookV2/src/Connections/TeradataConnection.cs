/*
 * Exposes a Teradata connection's settings as typed properties over the raw connection attributes,
 * delegating custom SQL queries, table relations and Kerberos fields to helpers built on the same
 * raw element. The schema doubles as the database name, and changing it rewrites the schema prefix
 * on existing table relations before the new value is stored. Enum settings fall back to their
 * default value when the attribute is absent.
 */
namespace Seldavex.PowerTools.Workbook.V2.Connections;

using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

/// <summary>
/// Teradata.
/// </summary>
[SeldavexConnectionType("teradata")]
public sealed class TeradataConnection : DataSourceConnection
    , ISecureConnection
    , ICustomSqlConnection
    , ITableSpecificConnection
    , ISupportInitialSql
    , IServerConnection
    , IKerberosConnection
    , ISchemaAsDatabaseConnection, IDatabaseConnection
    , IEncryptedConnection
{
    private readonly ICustomSqlConnection _customSql;
    private readonly TableRelationHelper<SchemaPrefixConnectionRelation> _tables;
    private readonly IKerberosConnection _kerberosConnection;

    /// <summary>
    /// Constructs a Teradata connection.
    /// </summary>
    /// <param name="context">Context.</param>
    internal TeradataConnection(IDataSourceConnectionContext context)
        : base(context)
    {
        // Each helper wraps the same Raw element, so its reads and writes land on the attributes
        // this class also uses.
        _customSql = new CustomSqlConnectionHelper(Raw);
        _tables = new TableRelationHelper<SchemaPrefixConnectionRelation>(Raw);
        _kerberosConnection = new KerberosConnectionHelper(Raw);
    }

    /// <inheritdoc />
    public TeradataAuthMode Authentication
    {
        // A missing attribute yields default(TeradataAuthMode) instead of null.
        get => GetRawEnum<TeradataAuthMode>(c => c.Authentication) ?? default;
        set => SetRawEnum<TeradataAuthMode>(c => c.Authentication, value);
    }

    /// <inheritdoc />
    public string? Server
    {
        get => GetRawString(c => c.Server);
        set => SetRawString(c => c.Server, value);
    }

    /// <inheritdoc />
    public int? Port
    {
        get => RawPort;
        set => RawPort = value;
    }

    /// <summary>
    /// Schema to use.
    /// </summary>
    public string? Schema
    {
        get => GetRawString(c => c.Schema);
        set
        {
            // Order matters: Schema still returns the old value here, so prefixes are replaced
            // from old to new, matched case-insensitively, before the attribute is overwritten.
            _tables.ReplaceQualifier(RelationParts.SchemaPrefix, Schema, value, StringComparison.OrdinalIgnoreCase);
            SetRawString(c => c.Schema, value);
        }
    }

    /// <inheritdoc />
    public string? InitialSql
    {
        get => GetRawString(c => c.OneTimeSql);
        set => SetRawString(c => c.OneTimeSql, value);
    }

    /// <inheritdoc />
    public IEnumerable<string> GetTableNames() => _tables.GetTableNames();

    /// <inheritdoc />
    public IConnectionRelation[] GetTables() => _tables.GetTables();

    /// <inheritdoc />
    public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries() => _customSql.GetCustomSqlQueries();

    /// <inheritdoc />
    public string? Username
    {
        get => GetRawString(c => c.Username);
        set => SetRawString(c => c.Username, value);
    }

    /// <inheritdoc />
    public string? Password
    {
        get => GetRawString(c => c.Password);
        set => SetRawString(c => c.Password, value);
    }

    /// <summary>
    /// Mapped to Schema, so setting the database name through the interface also rewrites table
    /// prefixes.
    /// </summary>
    string? IDatabaseConnection.DatabaseName
    {
        get => Schema;
        set => Schema = value;
    }

    /// <inheritdoc />
    public string? Service
    {
        // Kerberos service, realm and FQDN are stored by the helper rather than read directly
        // here.
        get => _kerberosConnection.Service;
        set => _kerberosConnection.Service = value;
    }

    /// <inheritdoc />
    public string? Realm
    {
        get => _kerberosConnection.Realm;
        set => _kerberosConnection.Realm = value;
    }

    /// <inheritdoc />
    public string? Fqdn
    {
        get => _kerberosConnection.Fqdn;
        set => _kerberosConnection.Fqdn = value;
    }

    /// <inheritdoc />
    public EncryptionMode EncryptionMode
    {
        // A missing attribute yields default(EncryptionMode).
        get => GetRawEnum<EncryptionMode>(c => c.EncryptionMode) ?? default;
        set => SetRawEnum<EncryptionMode>(c => c.EncryptionMode, value);
    }
}
