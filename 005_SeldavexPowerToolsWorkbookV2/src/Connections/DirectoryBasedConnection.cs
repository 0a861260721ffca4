using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Connections.Relations;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Represents a base type for connections that are comprised of files in a single directory based set of files within a single folder.
    /// </summary>
    public abstract class DirectoryBasedConnection : DataSourceConnection, IDirectoryBasedConnection
    {
        /// <summary>
        /// _fileNames backs the read-only FileNames view; updating its entries in place keeps that
        /// view current without rebuilding it.
        /// </summary>
        readonly FileRelationHelper _files;
        readonly List<string> _fileNames;
        readonly ReadOnlyCollection<string> _readOnlyFileNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryBasedConnection"/> class from the specified context.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        protected internal DirectoryBasedConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            _files = new FileRelationHelper(Raw);
            // File names are computed once from the current directory; later changes go through
            // DirectoryName and ReplaceFileName, which patch the list.
            _fileNames = GetFileNames();
            _readOnlyFileNames = new ReadOnlyCollection<string>(_fileNames);
        }

        /// <summary>
        /// Gets or sets the directory where the connection is stored.
        /// </summary>
        /// <value>
        /// The directory.
        /// </value>
        public string? DirectoryName
        {
            get => GetRawString(x => x.Directory);
            set
            {
                // An unchanged value returns early, leaving raw data and cached paths untouched.
                if (DirectoryName == value) return;
                SetRawString(x => x.Directory, value);
                for (var i = 0; i < _fileNames.Count; i++)
                {
                    // Keeps each entry's base name and swaps the folder, e.g. "old\a.csv" with
                    // value "new" becomes "new\a.csv".
                    _fileNames[i] = Path.Combine(value!, Path.GetFileName(_fileNames[i]));
                }
            }
        }

        /// <summary>
        /// Gets a list of unqualified file names used by this connection.
        /// </summary>
        /// <value>
        /// A list of unqualified file names used by this connection.
        /// </value>
        /// <remarks>
        /// Since there may be multiple table relations that use the same file name, the same file name might occur multiple times in this
        /// collection.
        /// </remarks>
        public IList<string> FileNames
        {
            // NOTE: This is only public because it was released that way. It really should have been internal since
            // we're not giving validation guarantees.
            get { return _readOnlyFileNames; }
        }

        /// <summary>
        /// Replaces instances of the specified file name with a new file name.
        /// </summary>
        /// <param name="fileName">The existing file name to replace.</param>
        /// <param name="newFileName">The new file name.</param>
        /// <exception cref="ArgumentNullException"><paramref name="fileName"/> or <paramref name="newFileName"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="fileName"/> or <paramref name="newFileName"/> is a fully qualified path or an empty path.</exception>
        public void ReplaceFileName(string fileName, string newFileName)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            if (newFileName == null) throw new ArgumentNullException(nameof(newFileName));
            // Only base names are accepted, because entries are matched by Path.GetFileName and
            // rebuilt against DirectoryName.
            if (!PathHelper.IsBaseName(fileName)) throw new ArgumentException("file name must only be the base file name", nameof(fileName));
            if (!PathHelper.IsBaseName(newFileName)) throw new ArgumentException("new file name must only be the base file name", nameof(newFileName));
            // Names equal under PathComparer count as the same file, so there is nothing to
            // change.
            if (PathComparer.Default.Equals(fileName, newFileName)) return;
            // Raw relations are updated before the cached list, so both end up naming the new
            // file.
            _files.ReplaceFileName(fileName, newFileName);
            for (var i = 0; i < _fileNames.Count; i++)
            {
                // Every matching entry is replaced, since the same file can appear several times.
                if (PathComparer.Default.Equals(Path.GetFileName(_fileNames[i]), fileName))
                    _fileNames[i] = Path.Combine(DirectoryName, newFileName);
            }
        }

        List<string> GetFileNames()
        {
            return _files.GetTableNamesAsFileNames(DirectoryName).ToList();
        }
    }
}
