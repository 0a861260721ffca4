using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Firebird connection that targets either a server database or a local database file. Both modes
/// share one raw field, and an empty RawServer selects file mode.
/// </summary>
[SeldavexConnectionType("firebird")]
public sealed class FirebirdConnection : Connection,
                                          ISecureConnection,
                                          IUserConnection,
                                          IPasswordProtectedConnection,
                                          ICustomSqlConnection,
                                          ITableSpecificConnection,
                                          IFileBasedConnection,
                                          IPackagedFileConnection,
                                          IDatabaseConnection
{
    /// <summary>
    /// Custom SQL and table lookups are handed to shared helpers so each connection type exposes
    /// the same behaviour.
    /// </summary>
    private readonly ICustomSqlConnection _customSql;
    private readonly ITableSpecificConnection _tables;

    internal FirebirdConnection(IRawDataSourceConnection xml)
        : base(xml)
    {
        _customSql = new CustomSqlConnectionHelper(this);
        _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
    }

    /// <summary>
    /// Gets or sets the name of the Firebird server. When it is null or empty, then the workbook uses a local Firebird
    /// database file and the <see cref="IFileBasedConnection.FileName" /> must be set.
    /// </summary>
    public string Server
    {
        get { return RawServer; }
        set { RawServer = value; }
    }

    /// <inheritdoc />
    public string DatabaseName
    {
        get
        {
            // In file mode the raw database field holds the file path, so it is hidden here rather
            // than reported as a database name.
            if (IsUsingAFile())
            {
                return null;
            }

            return RawDatabaseName;
        }
        set
        {
            // Setting a database name while in file mode switches to server mode on the local
            // server, since an empty server would keep the value read back as FileName.
            if (IsUsingAFile())
            {
                RawServer = "localhost";
            }

            RawDatabaseName = value;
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
    /// Gets or sets the file name for a local Firebird database, when the workbook is using one. See also <see cref="Server" />.
    /// </summary>
    public string FileName
    {
        get
        {
            // This returns the same raw field as DatabaseName, but only when no server is set;
            // with a server it is null.
            if (IsUsingAFile())
            {
                return RawDatabaseName;
            }

            return null;
        }
        // The setter writes the field regardless of mode and does not touch the server. Assigning
        // FileName while a server is set changes DatabaseName instead.
        set { RawDatabaseName = value; }
    }

    /// <inheritdoc cref="IPackagedFileConnection.GetPackagedFiles" />
    [System.Obsolete("Use GetPackagedFiles() instead.")]
    public PackagedFile GetPackagedFile()
    {
        // Only file mode can have packaged data; with a server there is no file to look up.
        if (IsUsingAFile())
        {
            return GetPackagedFile(FileName);
        }

        return null;
    }

    /// <inheritdoc />
    public IList<PackagedFile> GetPackagedFiles()
    {
        // The list has zero or one entries, never null, so callers can iterate without checking.
        PackagedFile dataFile = GetPackagedFile();
        if (dataFile != null)
        {
            return new List<PackagedFile>(1)
                   {
                       dataFile
                   };
        }

        return new List<PackagedFile>(0);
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

    private bool IsUsingAFile()
    {
        // Null and empty both count as no server, so clearing Server to either value switches to
        // file mode.
        if (string.IsNullOrEmpty(RawServer))
        {
            return true;
        }

        return false;
    }
}
