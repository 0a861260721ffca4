namespace Seldavex.PowerTools.Workbook.Connections;

using System;
using System.Collections.Generic;
using Physical;

/// <summary>
///   Represents an internal data engine connection; it is a file-based dependency.
/// </summary>
[SeldavexConnectionType("dataengine")]
public sealed class DataEngineConnection : Connection, IFileBasedConnection, IPackagedFileConnection
{
    internal DataEngineConnection(IRawDataSourceConnection xml) : base(xml) { }

    /// <summary>
    ///   Gets or sets the name of the extract file. The physical location is relative to the TWBX file.
    /// </summary>
    public string FileName
    {
        get => RawFileName;

        set => RawFileName = value;
    }

    /// <summary>
    ///   Gets the packaged file associated with this connection, if it exists.
    /// </summary>
    /// <returns>The packaged file, or null if not found.</returns>
    [Obsolete(@"Use GetPackagedFiles() instead.")]
    public PackagedFile? GetPackagedFile() => GetPackagedFile(FileName);

    /// <summary>
    ///   Gets all packaged files associated with this connection.
    /// </summary>
    /// <returns>A list of packaged files.</returns>
    public IList<PackagedFile> GetPackagedFiles()
    {
        // Resolves FileName through the single-file lookup.
        PackagedFile? packagedFile = GetPackagedFile();
        // Always returns a new list with zero or one element, so callers can modify it without
        // touching the connection.
        return packagedFile is null ? new List<PackagedFile>(0) : new List<PackagedFile>(1) { packagedFile };
    }

    public DateTime? UpdateTime { get => RawExtractUpdateTime; set => RawExtractUpdateTime = value; }
}
