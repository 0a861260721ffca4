using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Represents a local data connection to a Hyper file.
/// </summary>
[SeldavexConnectionType("hyper")]
public sealed class HyperConnection : Connection, IFileBasedConnection, IPackagedFileConnection
{
    /// <summary>
    /// A local Hyper extract connection, addressed only by file name.
    /// </summary>
    internal HyperConnection(IRawDataSourceConnection xml)
        : base(xml)
    {
    }

    /// <summary>
    /// Gets or sets the file name to a Hyper file.
    /// </summary>
    public string FileName
    {
        // The Hyper file path is kept in the raw database-name field.
        get { return RawDatabaseName; }
        set { RawDatabaseName = value; }
    }

    /// <summary>
    /// Gets the packaged files that represent the data contents that belong to this
    /// connection.
    /// </summary>
    /// <returns>A <see cref="PackagedFile" /> object, or <c>null</c> if the packaged .twb
    /// or .twbx file does not contain the data referenced by this connection.</returns>
    /// <seealso cref="ITableauPackage.GetPackagedFiles" />
    [Obsolete("Use GetPackagedFiles() instead.")]
    public PackagedFile GetPackagedFile()
    {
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

    /// <summary>
    /// Gets or sets the update time on the extract in UTC.
    /// </summary>
    public DateTime? UpdateTime
    {
        // Stored as UTC per the property contract; no conversion is done here.
        get { return RawExtractUpdateTime; }
        set { RawExtractUpdateTime = value; }
    }
}
