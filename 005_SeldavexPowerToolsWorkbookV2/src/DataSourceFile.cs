/*
 * Loads a data source definition from either a plain XML file or a zip package, exposes its
 * version, parameters, data source and packaged files, and writes it back in either form.
 * Load(fileName) opens the file and hands the stream to Load(stream), which settles the format,
 * reads the root XML and the packaged files through DataSourceFileReader, and passes both to the
 * internal constructor; a second constructor wraps an object from the older API instead. Every
 * save funnels into one private Save that resolves AutoDetect and dispatches to WriteTds or
 * WriteTdsx, and WriteTdsx reuses WriteTds for its zip entry. PackagedFiles is shared state: a
 * nonempty list switches the preferred save format to Tdsx, and disposal deletes the temp files of
 * entries this object owns.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Workbook;
using Seldavex.PowerTools.Workbook.Connections;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;
using Seldavex.PowerTools.Workbook.V2.Connections;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// The finalizer means temp-file cleanup still runs if Dispose is never called, and each async
    /// method simply runs its synchronous counterpart inside Task.Factory.StartNew.
    /// </summary>
    public class DataSourceFile : IDataSourceFile, IPackagedFileContainer, IDisposable
    {
        #region Fields

        /// <summary>
        /// Its FileFormat is always concrete once construction finishes: the first constructor
        /// rejects AutoDetect and the second maps to Tds or Tdsx, so GetPreferredFormat can fall
        /// back on it directly.
        /// </summary>
        private readonly DataSourceFileLoadOptions _loadOptions;
        private readonly IFileResolver _fileResolver;
        /// <summary>
        /// Entries listed here have temp files owned by another object and are skipped on dispose;
        /// the XML-based constructor leaves it empty, so that instance owns every entry.
        /// </summary>
        private readonly HashSet<PackagedFile> _borrowedPackagedFiles = new HashSet<PackagedFile>();
        /// <summary>
        /// Makes Dispose idempotent, so temp files are deleted at most once whether cleanup comes
        /// from Dispose or the finalizer.
        /// </summary>
        private bool _disposed;

        #endregion

        #region Constructors
        
        /// <summary>
        /// A concrete format is required because the stored load format later becomes the default
        /// save format.
        /// </summary>
        internal DataSourceFile(XDocument raw, List<PackagedFile> packagedFiles, DataSourceFileLoadOptions loadOptions)
        {
            Guard.AgainstNull(raw,nameof(raw));
            PackagedFiles = Guard.AgainstNull(packagedFiles,nameof(packagedFiles));
            if (loadOptions.FileFormat == DataSourceFileFormat.AutoDetect)
            {
                throw new ArgumentException("loadOptions.FileFormat cannot be DataSourceFileFormat.AutoDetect", nameof(loadOptions));
            }

            // The typed root is the single source that version, parameters and data source are all
            // read from below.
            var typedRoot = (DataSourceLocalType)raw.Root;
            FileName = loadOptions.FileName;
            _loadOptions = loadOptions;
            // The resolver has to exist before the factory call, which receives it.
            _fileResolver = new FileResolver(this);

            Version = new TableauFileVersion(typedRoot);

            // One renderer instance is shared by the parameter collection and the data source.
            var rendering = new FormattedTextStringBasicRenderer();
            Parameters = new DataSourceFileParameterCollection(typedRoot, rendering);

            var dataSourceFactory = new DataSourceFactory();
            var dataSourceFieldFactory = new DataSourceFieldFactory();

            DataSource = dataSourceFactory.Create(new[]{typedRoot}, _fileResolver, dataSourceFieldFactory, rendering, null, this);
        }

        internal DataSourceFile(Workbook.DataSourceFile v1)
        {
            if (v1 == null)
            {
                throw new ArgumentNullException(nameof(v1));
            }

            v1.FlushChanges();
            // The list is copied, so adding to it does not touch the older object's list, and a
            // null list becomes empty; every copied entry is then marked borrowed so this object
            // never deletes temp files it does not own.
            PackagedFiles = v1.PackagedFiles?.ToList() ?? new List<PackagedFile>();
            // The original object still owns these entries' temp files.
            _borrowedPackagedFiles = new HashSet<PackagedFile>(PackagedFiles);

            var typedRoot = ((IFfsXmlWrapper<DataSourceLocalType>)v1.DataSource).FfsXmlSet.First();

            // When the older options carry no format, the older PreferredSaveFormat is used; only
            // Tdsx maps to Tdsx and anything else becomes Tds, so an unset format with a preferred
            // Tdsx yields Tdsx.
            _loadOptions = new DataSourceFileLoadOptions
            {
                FileFormat = v1.LoadOptions.FileFormat.GetValueOrDefault(v1.PreferredSaveFormat) == Workbook.DataSourceFileFormat.Tdsx ? DataSourceFileFormat.Tdsx : DataSourceFileFormat.Tds,
                AllowUnknownProductVersions = v1.LoadOptions.AllowUnknownProductVersions,
                PackagedFileMode = v1.LoadOptions.PackagedFileMode,
            };
            _fileResolver = new FileResolver(this);

            Version = new TableauFileVersion(typedRoot);

            var rendering = new FormattedTextStringBasicRenderer();
            Parameters = new DataSourceFileParameterCollection(typedRoot, rendering);

            var dataSourceFactory = new DataSourceFactory();
            var dataSourceFieldFactory = new DataSourceFieldFactory();

            DataSource = dataSourceFactory.Create(new[] { typedRoot }, _fileResolver, dataSourceFieldFactory, rendering, null, this);
        }

        #endregion

        #region Properties

        /// <summary>
        ///     The file path to the file.
        /// </summary>
        public string FileName { get; }

        /// <summary>
        ///     The file version of the data source file. See <see cref="ITableauFileVersion" /> for more info.
        /// </summary>
        public ITableauFileVersion Version { get; }

        /// <summary>
        ///     The data source defined in the file.
        /// </summary>
        public IDataSource DataSource { get; }

        /// <summary>
        ///     Gets all parameter metadata records.
        /// </summary>
        public IParameterCollection Parameters { get; }

        /// <summary>
        /// This list is mutable, and adding an entry switches the preferred save format to Tdsx.
        /// Entries backed by temp files are deleted on dispose, except those copied from an old-version object.
        /// </summary>
        public List<PackagedFile> PackagedFiles { get; }

        #endregion
      
        #region Methods

        /// <summary>
        /// AutoDetect is resolved from the file extension, falling back to the preferred format.
        /// The atomic writer is committed only after Save returns, so an exception skips Commit,
        /// and closeStream is false because the writer owns the file stream.
        /// </summary>
        public void Save(string fileName, DataSourceFileSaveOptions options = default)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            if (options.FileFormat == DataSourceFileFormat.AutoDetect)
            {
                options.FileFormat = DataSourceFileFormatHelper.GuessByFileExtension(fileName, GetPreferredFormat());
            }
            using (var atomicWrite = new AtomicFileWriter(fileName, null))
            {
                Save(() => atomicWrite.File, options, false);
                atomicWrite.Commit();
            }
        }

        /// <summary>
        /// The caller keeps ownership of the stream; it is written to but not closed.
        /// </summary>
        public void Save(Stream stream, DataSourceFileSaveOptions options = default)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            Save(() => stream, options, false);
        }

        /// <summary>
        /// The factory is not called up front; it is invoked at most once, when a writer first
        /// needs the destination.
        /// </summary>
        public void Save(Func<Stream> streamFunc, DataSourceFileSaveOptions options = default)
        {
            if (streamFunc == null) throw new ArgumentNullException(nameof(streamFunc));
            Save(streamFunc, options, false);
        }

        /// <summary>
        /// The token is checked once when the task starts and passed to StartNew so a task
        /// cancelled before starting never runs; it is not observed while writing.
        /// </summary>
        public Task SaveAsync(string fileName, DataSourceFileSaveOptions options = default, CancellationToken cancellationToken = default)
        {
            return Task.Factory.StartNew(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                Save(fileName, options);
            }, cancellationToken);
        }

        public Task SaveAsync(Stream stream, DataSourceFileSaveOptions options = default, CancellationToken cancellationToken = default)
        {
            return Task.Factory.StartNew(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                Save(stream, options);
            }, cancellationToken);
        }

        public Task SaveAsync(Func<Stream> streamFunc, DataSourceFileSaveOptions options = default, CancellationToken cancellationToken = default)
        {
            return Task.Factory.StartNew(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                Save(streamFunc, options);
            }, cancellationToken);
        }

        /// <summary>
        /// Every caller in this file passes closeStream false, so the destination is left open
        /// after writing.
        /// </summary>
        void Save(Func<Stream> streamFunc, DataSourceFileSaveOptions options, bool closeStream)
        {
            if (streamFunc == null) throw new ArgumentNullException(nameof(streamFunc));
            if (options.FileFormat == DataSourceFileFormat.AutoDetect)
            {
                options.FileFormat = GetPreferredFormat();
            }

            Stream stream = null;
            try
            {
                // The wrapper memoizes the first stream returned, so WriteTds and WriteTdsx can
                // each request it without calling the caller's factory twice; a null result
                // becomes an ArgumentException.
                Func<Stream> safeStreamFunc = () =>
                {
                    stream = stream ?? streamFunc();
                    if (stream == null)
                    {
                        throw new ArgumentException("Stream cannot be null.", nameof(streamFunc));
                    }
                    return stream;
                };

                // Only Tds and Tdsx are writable; any other value reaching here throws.
                switch (options.FileFormat)
                {
                    case DataSourceFileFormat.Tds:
                        WriteTds(safeStreamFunc);
                        break;
                    case DataSourceFileFormat.Tdsx:
                        WriteTdsx(safeStreamFunc);
                        break;
                    default:
                        throw new InvalidOperationException("Unsupported file format. Format: " + options.FileFormat);
                }
            }
            finally
            {
                if (closeStream)
                {
                    stream?.Dispose();
                }
            }
        }

        /// <summary>
        /// Any packaged file forces Tdsx because only the zip form can carry them; for example, a
        /// file loaded as Tds with no entries prefers Tds, and after one entry is added it prefers
        /// Tdsx.
        /// </summary>
        public DataSourceFileFormat GetPreferredFormat()
        {
            return PackagedFiles.Count > 0
                ? DataSourceFileFormat.Tdsx
                : _loadOptions.FileFormat;
        }

        /// <summary>
        /// AutoDetect is settled from the file itself: a Tds result maps to Tds and every other
        /// result to Tdsx. FileName defaults to the given path, and the stream opened with
        /// FileShare.Read is closed when Load returns.
        /// </summary>
        public static IDataSourceFile Load(string fileName, DataSourceFileLoadOptions options = default)
        {
            if (options.FileFormat == DataSourceFileFormat.AutoDetect)
            {
                options.FileFormat = new DataSourceFileInfo(fileName, true).FileFormat == Workbook.DataSourceFileFormat.Tds ? DataSourceFileFormat.Tds : DataSourceFileFormat.Tdsx;
            }
            if (options.FileName == null)
            {
                options.FileName = fileName;
            }

            using (var fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Load(fileStream, options);
            }
        }

        /// <summary>
        /// Zip sniffing needs to read and rewind, so AutoDetect is resolved only for seekable
        /// streams; a non-seekable stream with AutoDetect falls through to the exception below.
        /// </summary>
        public static IDataSourceFile Load(Stream stream, DataSourceFileLoadOptions options = default)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            if (options.FileFormat == DataSourceFileFormat.AutoDetect && stream.CanSeek)
            {
                options.FileFormat = ZipDetector.IsZip(stream) ? DataSourceFileFormat.Tdsx : DataSourceFileFormat.Tds;
            }

            if (options.FileFormat == DataSourceFileFormat.AutoDetect)
            {
                throw new ArgumentException("File format unspecified and was unable to be determined automatically.",nameof(options.FileFormat));
            }
            List<PackagedFile> packagedFiles = null;
            XDocument xDoc = null;

            // The reader is told whether to expect a zip. The root XML is parsed and its stream
            // closed before the packaged files are read.
            using (var reader = new DataSourceFileReader(stream, options.FileName, options.FileFormat == DataSourceFileFormat.Tdsx, options.PackagedFileMode))
            {
                using (var rootStream = reader.OpenRootFile())
                {
                    xDoc = xDoc = XDocument.Load(rootStream);
                }
                packagedFiles = reader.ReadPackagedFiles();
            }

            // The options now carry a concrete format, which satisfies the constructor's
            // AutoDetect check.
            return new DataSourceFile(xDoc, packagedFiles, options);
        }

        /// <summary>
        /// Cancellation works as in SaveAsync: checked when the task starts, not during loading.
        /// </summary>
        public static Task<IDataSourceFile> LoadAsync(string fileName, DataSourceFileLoadOptions options = default, CancellationToken cancellationToken = default)
        {
            return Task.Factory.StartNew(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                return Load(fileName, options);
            }, cancellationToken);
        }

        public static Task<IDataSourceFile> LoadAsync(Stream stream, DataSourceFileLoadOptions options = default, CancellationToken cancellationToken = default)
        {
            return Task.Factory.StartNew<IDataSourceFile>(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                return Load(stream, options);
            }, cancellationToken);
        }

        #endregion

        #region IDisposable

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted, so the finalizer path deletes temp files just as
        /// Dispose does.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Delete temp files
                if (PackagedFiles != null)
                {
                    foreach (var packagedFile in PackagedFiles)
                    {
                        // Only entries backed by temp files and not borrowed from an older-API
                        // object are deleted.
                        if (packagedFile.Content is TempFileContentSource && !_borrowedPackagedFiles.Contains(packagedFile))
                        {
                            var tempFile = ((TempFileContentSource)packagedFile.Content).TempFile;
                            try
                            {
                                // A failed deletion is logged rather than thrown, so the remaining
                                // entries are still processed and Dispose never throws.
                                tempFile.Delete();
                            }
                            catch (Exception ex)
                            {
                                Logger.Warning(ex, "Error deleting temp file used as packaged file content source. File: {0}", tempFile.FullName);
                            }
                        }
                    }
                }

                _disposed = true;
            }
        }

        /// <inheritdoc />
        ~DataSourceFile()
        {
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// Builds the datasource element from the current model values and then copies the raw
        /// root's child nodes beneath it.
        /// </summary>
        void WriteTds(Func<Stream> streamFunc)
        {
            if (streamFunc == null) throw new ArgumentNullException(nameof(streamFunc));
            // The factory is called once here; with the memoizing wrapper from Save this is the
            // destination stream itself.
            var stream = streamFunc();
            if (!stream.CanWrite)
            {
                throw new ArgumentException("stream must be writable", nameof(streamFunc));
            }

            using (var writer = SeldavexFileHelpers.OpenXmlWriter(stream, false))
            {
                // The first raw element is the root the constructors passed to the factory as a
                // one-element array.
                var typedRoot = DataSource.Raw.First();

                writer.WriteStartDocument();
                writer.WriteWhitespace(Environment.NewLine);
                writer.WriteWhitespace(Environment.NewLine);

                // The build comment is written only when the version has a build number.
                if (Version.BuildVersion != null)
                {
                    writer.WriteComment($" build {Version.BuildVersion} ");
                }

                writer.WriteStartElement("datasource");
                writer.WriteAttributeString("formatted-name", DataSource.Caption);
                // A missing inline value becomes false through GetValueOrDefault, and lowercasing
                // turns the bool text into true or false.
                writer.WriteAttributeString("inline", typedRoot.Inline.DefaultNonEmptyValue().GetValueOrDefault().ToString().ToLower());
                writer.WriteAttributeString("version", typedRoot.Version.DefaultNonEmptyValue().ToString(TableauCulture.XmlCulture));

                // Only the first server connection sets xml:base, with the scheme chosen by
                // channel; any other channel leaves bitString null and no attribute is written.
                var firstServerConnection = DataSource.GetConnections<TableauServerConnection>().FirstOrDefault();
                if (firstServerConnection != null)
                {
                    string bitString = null;
                    switch (firstServerConnection.Channel)
                    {
                        case TableauServerChannel.Http:
                            bitString = "http://" + firstServerConnection.Server;
                            break;
                        case TableauServerChannel.Https:
                            bitString = "https://" + firstServerConnection.Server;
                            break;
                    }

                    if (bitString != null)
                    {
                        writer.WriteAttributeString("xml", "base", "http://www.w3.org/XML/1998/namespace", bitString);
                    }
                }

                writer.WriteAttributeString("xmlns", "user", "http://www.w3.org/2000/xmlns/", "http://www.tableausoftware.com/xml/user");

                writer.WriteComment(WorkbookWriter.GetApiVersionComment());

                // datasource-dependencies elements are dropped when their datasource attribute
                // exists and is not exactly Parameters (ordinal, case-sensitive):
                // datasource="Parameters" is kept, datasource="parameters" is dropped, and one
                // with no attribute is kept. Every other node is copied unchanged.
                foreach (var node in typedRoot.Untyped.Nodes())
                {
                    // if there are datasource-dependencies that are NOT for 'Parameters', then don't serialize these
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        var element = (XElement)node;
                        if (element.Name.LocalName == "datasource-dependencies")
                        {
                            XAttribute attribute = element.Attribute("datasource");
                            if (attribute != null && 
                                !"Parameters".Equals(attribute.Value, StringComparison.Ordinal))
                            {
                                continue;
                            }
                        }
                    }
                    node.WriteTo(writer);
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// The entry callback writes the XML straight into the entry stream through WriteTds. The
        /// destination stream is requested only at zip.Save, after the entry and packaged files are
        /// registered.
        /// </summary>
        internal void WriteTdsx(Func<Stream> streamFunc)
        {
            using (var zip = ZipFileHelper.CreateZipFile())
            {
                // A null data source name yields the entry name .tds, because
                // RemoveInvalidFileNameChars returns null and concatenation treats it as empty.
                string entryName = RemoveInvalidFileNameChars(DataSource.Name) + ".tds";
                zip.AddEntry(entryName, (entry, entryStream) =>
                {
                    WriteTds(() => entryStream);
                });

                zip.AddPackagedFiles(PackagedFiles);

                zip.Save(streamFunc());
            }
        }

        /// <summary>
        /// Scans from the end so removing a character never shifts an index still to be checked;
        /// for example, Sales/Q1 becomes SalesQ1, since the slash is invalid in file names on every
        /// platform.
        /// </summary>
        string RemoveInvalidFileNameChars(string fileName)
        {
            if (fileName == null) return null;

            var invalidFileNameChars = Path.GetInvalidFileNameChars();
            for (int i = fileName.Length - 1; i >= 0; i--)
            {
                if (invalidFileNameChars.Contains(fileName[i]))
                {
                    fileName = fileName.Remove(i, 1);
                }
            }
            return fileName;
        }
    }
}
