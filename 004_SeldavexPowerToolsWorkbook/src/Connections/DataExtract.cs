namespace Seldavex.PowerTools.Workbook.Connections;

using System;
using System.IO;
using Relations;
using Collections.Generic;
using System.Collections.Generic;
using System.Linq;
using Physical;
using Xml;
using DataSourceLocalType = Physical.WorkbookDataSources.DataSourceLocalType;

/// <summary>
///   Represents an extract (backing file).
/// </summary>
public sealed class DataExtract : IDataExtract, IFileBasedConnection, IPackagedFileConnection
{
    private readonly IEnumerable<DataSourceLocalType.ExtractLocalType>
        _xmlExtracts; // we hang onto this when Workbook orphaned DataSource

    private readonly IEnumerable<DataConnection> _allConnectionsXml;

    private DataSource? _dataSource;

    /// <summary>
    /// Throws if the extract sequence is null or empty. Connections are collected once with
    /// ToArray, so every accessor iterates the same fixed set.
    /// </summary>
    internal DataExtract(IEnumerable<DataSourceLocalType.ExtractLocalType> xmlExtracts, DataSource dataSource)
    {
        Guard.AgainstNullOrEmpty(xmlExtracts, nameof(xmlExtracts));

        _xmlExtracts = xmlExtracts;
        _dataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
        _allConnectionsXml = _xmlExtracts.SelectMany(e => e.Connection).ToArray();
    }

    /// <summary>
    ///   Gets or sets the name of the file corresponding to the extract file. The physical extract file could
    ///   exist in the user's .tde directory or the packaged workbook. If an extract does not have a backing
    ///   file, this value will be empty.
    /// </summary>
    /// <value>The name of the file.</value>
    public string FileName
    {
        // The first non-empty dbname across all extract connections wins. The result is an empty
        // string when none has one.
        get
        {
            foreach (DataConnection conn in _allConnectionsXml)
            {
                string fileName = conn.DbName.DefaultNonEmptyValue();
                if (!string.IsNullOrEmpty(fileName))
                {
                    return fileName;
                }
            }

            return string.Empty;
        }

        set
        {
            // Writes to every extract connection so that all copies agree.
            foreach (DataConnection conn in _allConnectionsXml)
            {
                conn.DbName.SetAllOrCreateSingle(value);
            }
        }
    }

    /// <summary>
    ///   Gets the packaged file associated with this connection, if it exists.
    /// </summary>
    /// <returns>The packaged file, or null if not found.</returns>
    [Obsolete(@"Use GetPackagedFiles() instead.")]
    public PackagedFile? GetPackagedFile()
    {
        if (string.IsNullOrWhiteSpace(FileName))
        {
            return null;
        }

        // After Orphan(), or without a workbook, there is nothing to look the file up in.
        if (_dataSource is null || _dataSource.Workbook is null)
        {
            return null;
        }

        if (_dataSource.Workbook.PackagedFiles.Count == 0)
        {
            return null;
        }

        // A rooted path points outside the package, so only relative names are looked up in the
        // packaged files.
        return Path.IsPathRooted(FileName)
            ? null
            : _dataSource.Workbook.PackagedFiles[FileName!];
    }

    /// <summary>
    ///   Gets all packaged files associated with this extract.
    /// </summary>
    /// <returns>A list of packaged files.</returns>
    public IList<PackagedFile> GetPackagedFiles()
    {
        PackagedFile? packagedFile = GetPackagedFile();
        return packagedFile is null ? new List<PackagedFile>(0) : new List<PackagedFile>(1) { packagedFile };
    }

    /// <summary>
    ///   Gets or sets a value indicating whether the extract is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if the extract is enabled; otherwise, <c>false</c>.
    /// </value>
    public bool Enabled
    {
        get
        {
            foreach (DataSourceLocalType.ExtractLocalType xmlExtract in _xmlExtracts)
            {
                // The extract counts as enabled if any extract element holds true, and as disabled
                // when none is set.
                if (xmlExtract.Enabled.NonEmptyAttributeValues().Any(e => e))
                {
                    return true;
                }
            }
            return false;
        }

        set
        {
            foreach (DataSourceLocalType.ExtractLocalType xmlExtract in _xmlExtracts)
            {
                xmlExtract.Enabled.SetAllOrCreateSingle(value);
            }
        }
    }

    /// <summary>
    ///   Gets or sets the type of the extract.
    /// </summary>
    /// <value>
    ///   The type of the class.
    /// </value>
    public DataExtractFormat Format
    {
        get
        {
            foreach (DataConnection conn in _allConnectionsXml)
            {
                // The first connection whose class parses as a format wins. The result is Unknown
                // when none parses.
                DataExtractFormat? format = conn.Class.DefaultParsableValue<DataExtractFormat>();
                if (format.HasValue)
                {
                    return format.Value;
                }
            }

            return DataExtractFormat.Unknown;
        }

        set
        {
            string classValue = value.GetSeldavexValue();
            foreach (DataConnection conn in _allConnectionsXml)
            {
                conn.Class.SetAllOrCreateSingle(classValue);
            }
        }
    }

    /// <summary>
    ///   Gets or sets the extract update time.
    /// </summary>
    /// <value>
    ///   The update time of the extract file. null if not known.
    /// </value>
    public DateTime? UpdateTime
    {
        get
        {
            foreach (DataConnection conn in _allConnectionsXml)
            {
                DateTime? extractUpdate = conn.GetExtractUpdateTime();
                if (extractUpdate.HasValue)
                {
                    return extractUpdate.Value;
                }
            }

            return null;
        }

        set
        {
            foreach (DataConnection conn in _allConnectionsXml)
            {
                conn.SetExtractUpdateTime(value);
            }
        }
    }

    /// <summary>
    /// Drops the data source link so packaged-file lookups return null. The extract XML is still
    /// held and stays editable.
    /// </summary>
    internal void Orphan() => _dataSource = null;
}
