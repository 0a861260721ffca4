using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Represents a connection to Google BigQuery.
/// </summary>
[SeldavexConnectionType("bigquery")]
public sealed class GoogleBigQueryConnection : Connection,
                                                ISecureConnection,
                                                IUserConnection,
                                                IPasswordProtectedConnection,
                                                ITableSpecificConnection,
                                                ICustomSqlConnection
{
    /// <summary>
    /// Tables and custom SQL use the same helper types as the other SQL sources, so relation
    /// parsing stays the same across connectors.
    /// </summary>
    private readonly ICustomSqlConnection _customSql;
    private readonly ITableSpecificConnection _tables;

    internal GoogleBigQueryConnection(IRawDataSourceConnection xml)
        : base(xml)
    {
        _customSql = new CustomSqlConnectionHelper(this);
        _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
    }

    /// <summary>
    /// Gets or sets the Google BigQuery Project ID.
    /// </summary>
    public string Project
    {
        get { return GetRawString(c => c.Project); }
        set { SetRawString(c => c.Project, value); }
    }

    /// <summary>
    /// Gets or sets the BigQuery dataset to use. This value is either manually defined by the user through the UI, or
    /// Tableau populates the value for legacy reasons when editing a connection in the UI. Defining a value does
    /// not determine which tables are used in the workbook.
    /// </summary>
    /// <remarks>
    /// <para>Certain data source specific knowledge did not appear to be applied during live testing, however version
    /// 7.4 may require an adhere to additional Tableau Server specific guidelines that were not tested for by this
    /// product.</para>
    /// </remarks>
    public string Dataset
    {
        // The public name is Dataset, but it is stored in the raw BqSchema attribute.
        get { return GetRawString(c => c.BqSchema); }
        set { SetRawString(c => c.BqSchema, value); }
    }

    /// <summary>
    /// Gets or sets the ODBC driver DSN that is used to connect to BigQuery. The value must match a DSN driver that is
    /// available on the system, OR the Tableau bundled Google BigQuery ODBC driver will be used. The bundled driver is
    /// typically installed at c:\users\username\Documents\My Tableau Repository\Connectors.
    /// </summary>
    public string OdbcDriver
    {
        get { return GetRawString(c => c.OdbcDriver); }
        set { SetRawString(c => c.OdbcDriver, value); }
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
    public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
    {
        return _customSql.GetCustomSqlQueries();
    }
}
