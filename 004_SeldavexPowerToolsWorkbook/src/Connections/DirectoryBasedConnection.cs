namespace Seldavex.PowerTools.Workbook.Connections;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Relations;
using System.Collections.ObjectModel;
using Physical;

/// <summary>
///   Represents a connection that is base on a directory, but actually specifies
///   file names as tables within that directory, such as Excel or text file connections.
/// </summary>
public abstract class DirectoryBasedConnection : Connection, IDirectoryBasedConnection, IPackagedFileConnection
{
    private readonly FileRelationHelper _files;

    // we have to hand out a reference to file names, and we need mutability
    private readonly List<string> _fileNames;
    private readonly ReadOnlyCollection<string> _readOnlyFileNames;

    /// <summary>
    /// File names are read once here and then kept in sync only by DirectoryName and
    /// ReplaceFileName.
    /// </summary>
    protected internal DirectoryBasedConnection(IRawDataSourceConnection xml) : base(xml)
    {
        _files = new FileRelationHelper(this);

        _fileNames = GetFileNames();
        _readOnlyFileNames = _fileNames.AsReadOnly();
    }

    /// <summary>
    ///   Gets or sets the full path to the directory in which the files are located.
    /// </summary>
    /// <remarks>
    ///   Individual files are considered "tables" in this scenario with a relationship between
    ///   them even if there is no join relationship (the absence of which is a cross-join).
    /// </remarks>
    public string DirectoryName
    {
        get => RawDirectory;
        set
        {
            // Setting the same directory is a no-op, leaving the file list untouched.
            if (DirectoryName == value)
            {
                return;
            }

            RawDirectory = value;
            for (var i = 0; i < _fileNames.Count; i++)
            {
                // Only the base name is kept. For example, "C:\old\a.csv" with directory "D:\new"
                // becomes "D:\new\a.csv".
                _fileNames[i] = Path.Combine(value, Path.GetFileName(_fileNames[i]));
            }
        }
    }

    // read-only because setting directory should change these
    public IList<string> FileNames => _readOnlyFileNames;

    /// <summary>
    /// Files not found in the package are left out of the result.
    /// </summary>
    public IList<PackagedFile> GetPackagedFiles() =>
        _fileNames
            .Select(fileName => GetPackagedFile(fileName))
            .Where(x => x is not null)
            .ToList();

    public void ReplaceFileName(string fileName, string newFileName)
    {
        if (fileName is null)
        {
            throw new ArgumentNullException(nameof(fileName));
        }

        if (newFileName is null)
        {
            throw new ArgumentNullException(nameof(newFileName));
        }

        // Both names must be base names without a directory part. Equal names, compared with
        // PathComparer, make the call a no-op.
        if (!PathHelper.IsBaseName(fileName))
        {
            throw new ArgumentException(@"file name must only be the base file name", nameof(fileName));
        }

        if (!PathHelper.IsBaseName(newFileName))
        {
            throw new ArgumentException(@"new file name must only be the base file name", nameof(newFileName));
        }

        if (PathComparer.Default.Equals(fileName, newFileName))
        {
            return;
        }

        // The XML relations are updated first, then the cached full paths are rebuilt with the
        // current directory.
        _files.ReplaceFileName(fileName, newFileName);

        for (var i = 0; i < _fileNames.Count; i++)
        {
            if (PathComparer.Default.Equals(Path.GetFileName(_fileNames[i]), fileName))
            {
                _fileNames[i] = Path.Combine(DirectoryName, newFileName);
            }
        }
    }

    /// <summary>
    /// Names differing only in case collapse to one. For example, "A.csv" and "a.csv" yield a
    /// single entry.
    /// </summary>
    private List<string> GetFileNames() =>
        _files.GetTableNamesAsFileNames(DirectoryName)
                 .Distinct(StringComparer.OrdinalIgnoreCase)
                 .ToList();
}
