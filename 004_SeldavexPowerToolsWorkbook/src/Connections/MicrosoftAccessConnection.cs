using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Represents a connection to a Microsoft Access Server.
/// </summary>
[SeldavexConnectionType("msaccess")]
public sealed class MicrosoftAccessConnection : Connection,
                                                 IFileBasedConnection,
                                                 IPackagedFileConnection,
                                                 ICustomSqlConnection,
                                                 ITableSpecificConnection
{
    private readonly ICustomSqlConnection _customSql;
    private readonly ITableSpecificConnection _tables;

    /// <summary>
    /// An Access database is file-based only, with no server or credentials. Its path is stored in
    /// RawFileName, not in the database-name field.
    /// </summary>
    internal MicrosoftAccessConnection(IRawDataSourceConnection xml)
        : base(xml)
    {
        _customSql = new CustomSqlConnectionHelper(this);
        _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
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
    /// Gets or sets the full path to the Microsoft Access database file. For example,
    /// "C:\temp\New_Employees.mdb".
    /// </summary>
    public string FileName
    {
        get { return RawFileName; }
        set { RawFileName = value; }
    }

    /// <summary>
    /// Gets the packaged files that represent the data contents that belong to this
    /// connection.
    /// </summary>
    /// <returns>A <see cref="PackagedFile" /> object, or <c>null</c> if the packaged .twb
    /// or .twbx file does not contain the data referenced by this connection.</returns>
    /// <seealso cref="ITableauPackage.GetPackagedFiles" />
    [System.Obsolete("Use GetPackagedFiles() instead.")]
    public PackagedFile GetPackagedFile()
    {
        // The lookup goes by the file path as it is stored.
        return GetPackagedFile(FileName);
    }

    /// <inheritdoc />
    public IList<PackagedFile> GetPackagedFiles()
    {
        // The list has zero or one entries, never null.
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
}
