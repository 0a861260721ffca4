using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.V2
{
    //// NOTE: this class tries to never release ownership of _wb or _xdoc objects                ////
    ////       to callers. If that happens, the wrapped objects (Sheets, DataSources, etc)        ////
    ////       will get out of sync with the markup and saved changes will be lost.               ////

    /// <summary>
    /// Provides V2 functionality for reading and modifying Tableau files.
    /// </summary>
    public class WorkbookFile : IWorkbookFile
    {
        private readonly XDocument _xdoc;
        private readonly Physical.Workbook _wb;
        private readonly WorkbookFileLoadOptions _loadOptions;
        private readonly IFileResolver _fileResolver;
        private bool _disposed;

        private WorkbookFile(XDocument raw, List<PackagedFile> packagedFiles, WorkbookFileLoadOptions loadOptions)
        {
            _xdoc = raw.AgainstNull("raw");
            PackagedFiles = packagedFiles.AgainstNull("packagedFiles");
            // AutoDetect must already be resolved. GetPreferredFormat falls back to
            // _loadOptions.FileFormat, and Save relies on that fallback being a concrete format.
            if (loadOptions.FileFormat == WorkbookFileFormat.AutoDetect)
            {
                throw new ArgumentException("loadOptions.FileFormat cannot be WorkbookFileFormat.AutoDetect", "loadOptions");
            }

            _wb = (Physical.Workbook)raw.Root;
            FileName = loadOptions.FileName;
            _loadOptions = loadOptions;
            _fileResolver = new FileResolver(this);
            // Capabilities are derived from Version, so Version must be set first.
            Version = new TableauFileVersion(_wb);
            Capabilities = new WorkbookCapabilities(Version);

            // IMPORTS: have to be created first
            var textRenderer = new FormattedTextStringRenderer(this);
            var dsFieldFactory = new DataSourceFieldFactory();
            var zoneFactory = new DashboardZoneFactory();
            // Sheets, data sources and parameters share one field factory and one text renderer.
            this.Sheets = new SheetCollection(this, dsFieldFactory, textRenderer, zoneFactory);
            this.DataSources = new DataSourceCollection(_wb, _fileResolver, dsFieldFactory, textRenderer, this);
            this.Parameters = new WorkbookFileParameterCollection(_wb, textRenderer);
        }

        internal WorkbookFile(TableauFile v1)
        {
            v1.AgainstNull("v1");

            // to be safe, force any pending changes to be flushed to the document
            v1.FlushChanges();
            _xdoc = v1.XFile.Workbook.Untyped.Document;
            _wb = v1.XFile.Workbook;
            // ToList builds a separate list, so adding or removing entries here does not change
            // v1's collection.
            PackagedFiles = v1.PackagedFiles.ToList();

            FileName = v1.XFile.LoadOptions.FileName;
            _loadOptions = new WorkbookFileLoadOptions()
            {
                AllowUnknownProductVersions = v1.XFile.LoadOptions.AllowUnknownProductVersions,
                FileFormat = v1.XFile.LoadOptions.FileFormat.GetValueOrDefault(v1.PreferredSaveFormat) == TableauFileFormat.Twbx ? WorkbookFileFormat.Twbx : WorkbookFileFormat.Twb,
                FileName = v1.XFile.LoadOptions.FileName,
                PackagedFileMode = v1.XFile.LoadOptions.PackagedFileMode
            };

            _fileResolver = new FileResolver(this);
            this.Version = new TableauFileVersion(_wb);
            this.Capabilities = new WorkbookCapabilities(Version);

            // IMPORTS: have to be created first
            var textRenderer = new FormattedTextStringRenderer(this);
            var dsFieldFactory = new DataSourceFieldFactory();
            var zoneFactory = new DashboardZoneFactory();
            this.Sheets = new SheetCollection(this, dsFieldFactory, textRenderer, zoneFactory);
            this.DataSources = new DataSourceCollection(_wb, _fileResolver, dsFieldFactory, textRenderer, this);
            this.Parameters = new WorkbookFileParameterCollection(_wb, textRenderer);
        }

        /// <inheritdoc />
        public string FileName { get; }

        /// <inheritdoc />
        public ITableauFileVersion Version { get; }

        /// <inheritdoc />
        public SourcePlatform SourcePlatform => _wb.SourcePlatform.DefaultParsableValue<SourcePlatform>() ?? SourcePlatform.Unknown;

        /// <inheritdoc />
        public WorkbookTheme StyleTheme
        {
            get
            {
                // The first entry whose name parses wins. With no entries, or none parsable, the
                // result is Default.
                foreach (var st in _wb.StyleTheme)
                {
                    var result = st.Name.DefaultParsableValue<WorkbookTheme>();
                    if (result.HasValue) return result.Value;
                }

                return WorkbookTheme.Default;
            }
            set
            {
                // Creates a single entry when there is none, so setting a theme always leaves
                // something to write to.
                if (_wb.StyleTheme.IsNullOrEmpty())
                {
                    _wb.StyleTheme = new[] { new Physical.Workbook.StyleThemeLocalType() };
                };

                var val = value.GetSeldavexValue();
                // Every existing entry is updated, not just the first, so the getter returns the
                // new value whichever entry it reaches first.
                foreach (var st in _wb.StyleTheme)
                {
                    st.Name.SetAllOrCreateSingle(val);
                }
            }
        }

        /// <inheritdoc />
        public IWorkbookCapabilities Capabilities { get; }

        /// <inheritdoc />
        public ISheetCollection Sheets { get; }

        /// <inheritdoc />
        public List<PackagedFile> PackagedFiles { get; }

        /// <inheritdoc />
        public Workbook.Physical.Workbook Raw => _wb;

        /// <inheritdoc />
        public IDataSourceCollection DataSources { get; }

        /// <inheritdoc />
        public IParameterCollection Parameters { get; }

        /// <inheritdoc />
        public void Save(string fileName, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions))
        {
            if (fileName == null) { throw new ArgumentNullException("fileName"); }
            options.FileName = fileName;
            if (options.FileFormat == WorkbookFileFormat.AutoDetect)
            {
                // The format is guessed from the target's extension and falls back to the
                // preferred format before the private Save sees it.
                options.FileFormat = WorkbookFileFormatHelper.GuessByFileExtension(fileName, this.GetPreferredFormat());
            }

            // Output goes to the atomic writer's file. closeStream is false because that stream
            // belongs to atomicWrite, which is disposed when the using block ends.
            using (var atomicWrite = new AtomicFileWriter(fileName))
            {
                Save(() => atomicWrite.File, options, closeStream: false);
                atomicWrite.Commit();
            }
        }

        /// <inheritdoc />
        public void Save(Stream stream, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions))
        {
            if (stream == null) { throw new ArgumentNullException("stream"); }
            Save(() => stream, options, closeStream: false);
        }

        /// <inheritdoc />
        public void Save(Func<Stream> streamFunc, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions))
        {
            if (streamFunc == null) { throw new ArgumentNullException("streamFunc"); }
            Save(streamFunc, options, false);
        }

        /// <inheritdoc />
        public Task SaveAsync(string fileName, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions), CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.Factory.StartNew(() =>
            {
                // Cancellation is checked only before saving starts. Once Save runs, the token has
                // no effect.
                cancellationToken.ThrowIfCancellationRequested();
                this.Save(fileName, options);
            }, cancellationToken);
        }

        /// <inheritdoc />
        public Task SaveAsync(Stream stream, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions), CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.Factory.StartNew(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                this.Save(stream, options);
            }, cancellationToken);
        }

        /// <inheritdoc />
        public Task SaveAsync(Func<Stream> streamFunc, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions), CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.Factory.StartNew(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                this.Save(streamFunc, options);
            }, cancellationToken);
        }

        /// <summary>
        /// Every public Save ends here. The stream is requested lazily and at most once, and it is
        /// disposed here only when closeStream is true and the stream was actually obtained.
        /// </summary>
        private void Save(Func<Stream> streamFunc, WorkbookFileSaveOptions options, bool closeStream)
        {
            if (streamFunc == null) { throw new ArgumentNullException("streamFunc"); }

            if (options.FileFormat == WorkbookFileFormat.AutoDetect)
            {
                options.FileFormat = GetPreferredFormat();
            }

            // The writer is chosen by the document's version. Unknown versions are accepted only
            // if they were accepted at load time.
            var writer = WorkbookWriter.Get(this.Version.ProductVersion, this.Version.BuildVersion, _loadOptions.AllowUnknownProductVersions);
            // Validation errors from the writer are raised through the caller's options.
            writer.ValidationError += (e) => options.TriggerValidationError(e);

            Stream actualOutputStream = null;

            try
            {
                writer.Save(this.Raw, this.PackagedFiles, () =>
                {
                    // The writer may call this factory more than once. Caching the first stream
                    // ensures streamFunc runs only once, so all output goes to one stream.
                    actualOutputStream = actualOutputStream ?? streamFunc();
                    // A factory that returns null fails here, inside the writer's save, rather
                    // than later with a NullReferenceException.
                    if (actualOutputStream == null)
                    {
                        throw new ArgumentException("Stream cannot be null.", "streamFunc");
                    }

                    return actualOutputStream;
                }, options.ToSeldavexFileSaveOptions());
            }
            finally
            {
                if (closeStream && actualOutputStream != null)
                {
                    actualOutputStream.Dispose();
                }
            }
        }

        /// <inheritdoc />
        public WorkbookFileFormat GetPreferredFormat()
        {
            // Any packaged file forces Twbx, even for a workbook loaded as Twb, because a plain
            // file has no place to hold embedded files.
            if (this.PackagedFiles.Count > 0) { return WorkbookFileFormat.Twbx; }
            return _loadOptions.FileFormat;
        }

        /// <inheritdoc />
        public IWorkbookFile Copy()
        {
            // The document copy below is built from _xdoc, so the copy does not share markup with
            // this instance. Packaged files are copied one by one.
            var twb = (Physical.Workbook)this.Raw.Clone();
            var packagedFiles = new List<PackagedFile>(this.PackagedFiles.Count);
            foreach (var pf in this.PackagedFiles) { packagedFiles.Add(pf.Copy()); }
            return new WorkbookFile(new XDocument(_xdoc), packagedFiles, _loadOptions);
        }

        /// <summary>
        /// Loads a workbook file from the specified path.
        /// </summary>
        /// <param name="fileName">The path to the file to load.</param>
        /// <param name="options">Options to use when loading the file.</param>
        /// <returns>A <see cref="IWorkbookFile"/> the represents the loaded file.</returns>
        public new static IWorkbookFile Load(string fileName, WorkbookFileLoadOptions options = default(WorkbookFileLoadOptions))
        {
            if (options.FileFormat == WorkbookFileFormat.AutoDetect)
            {
                // The format is detected from the path before the path is made absolute.
                var info = new TableauFileInfo(fileName, false, true);
                options.FileFormat = info.FileFormat == TableauFileFormat.Twb ? WorkbookFileFormat.Twb : WorkbookFileFormat.Twbx;
            }

            // A relative path is resolved against the current directory, so the stored FileName is
            // absolute unless the caller supplied one.
            if (!Path.IsPathRooted(fileName))
            {
                fileName = new FileInfo(fileName).FullName;
            }

            if (options.FileName == null) { options.FileName = fileName; }
            // FileShare.Read lets other readers open the file during the load. The stream is
            // closed only after Load(stream) has read everything it needs.
            using (var stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Load(stream, options);
            }
        }

        /// <summary>
        /// Loads a workbook file from the provided stream.
        /// </summary>
        /// <param name="stream">The stream to load. Must be seekable.</param>
        /// <param name="options">Options to use when loading the file.</param>
        /// <returns>A <see cref="IWorkbookFile"/> the represents the loaded file.</returns>
        public new static IWorkbookFile Load(Stream stream, WorkbookFileLoadOptions options = default(WorkbookFileLoadOptions))
        {
            if (stream == null) { throw new ArgumentNullException("stream"); }
            // Only a seekable stream can be probed for zip content. A non-seekable stream with
            // AutoDetect reaches the throw below.
            if (options.FileFormat == WorkbookFileFormat.AutoDetect && stream.CanSeek)
            {
                options.FileFormat = ZipDetector.IsZip(stream) ? WorkbookFileFormat.Twbx : WorkbookFileFormat.Twb;
            }

            if (options.FileFormat == WorkbookFileFormat.AutoDetect)
            {
                throw new ArgumentException("File format unspecified and was unable to be determined automatically.", "FileFormat");
            }

            List<PackagedFile> packagedFiles = null;
            XDocument root = null;
            using (var reader = new WorkbookFileReader(stream, options.FileName, options.FileFormat == WorkbookFileFormat.Twbx, options.PackagedFileMode))
            {
                // The root markup is read and closed before the packaged files are read, and both
                // happen before the reader is disposed.
                using (var xml = reader.OpenRootFile())
                {
                    root = XDocument.Load(xml);
                }

                packagedFiles = reader.ReadPackagedFiles();
            }

            return new WorkbookFile(root, packagedFiles, options);
        }

        /// <summary>
        /// Loads a workbook file from the specified path.
        /// </summary>
        /// <param name="fileName">The path to the file to load.</param>
        /// <param name="options">Options to use when loading the file.</param>
        /// <param name="cancellationToken">A <seealso cref="CancellationToken"/> that can be used to request cancellation.</param>
        /// <returns>A <see cref="Task" /> the represents the loading process.</returns>
        public new static Task<IWorkbookFile> LoadAsync(string fileName, WorkbookFileLoadOptions options = default(WorkbookFileLoadOptions), CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.Factory.StartNew<IWorkbookFile>(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                return Load(fileName, options);
            }, cancellationToken);
        }

        /// <summary>
        /// Loads a workbook file from the provided stream.
        /// </summary>
        /// <param name="stream">The stream to load. Must be seekable.</param>
        /// <param name="options">Options to use when loading the file.</param>
        /// <param name="cancellationToken">A <seealso cref="CancellationToken"/> that can be used to request cancellation.</param>
        /// <returns>A <see cref="Task" /> the represents the loading process.</returns>
        public new static Task<IWorkbookFile> LoadAsync(Stream stream, WorkbookFileLoadOptions options = default(WorkbookFileLoadOptions), CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.Factory.StartNew<IWorkbookFile>(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                return Load(stream, options);
            }, cancellationToken);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // _wb is disposed only on an explicit Dispose, because a finalizer must not
                    // touch other managed objects.
                    this._wb.Dispose();
                }

                // Temp-file cleanup runs on both paths, so files are still removed when only the
                // finalizer runs.
                if (this.PackagedFiles != null)
                {
                    foreach (var file in this.PackagedFiles)
                    {
                        // Temp files are deleted on dispose
                        if (file.Content is TempFileContentSource)
                        {
                            var tempFile = ((TempFileContentSource)file.Content).TempFile;
                            try
                            {
                                tempFile.Delete();
                            }
                            catch (Exception ex)
                            {
                                // Failures are logged and not rethrown, so Dispose and the
                                // finalizer never throw for a file that cannot be deleted.
                                Logger.Warning(ex, "Error deleting temp file used as packaged file content source. File: {0}", tempFile.FullName);
                            }
                        }
                    }
                }

                // Set last, so a second call does nothing.
                _disposed = true;
            }
        }

        ~WorkbookFile()
        {
            Dispose(false);
        }

        /// <summary>
        /// Create a blank workbook file.
        /// </summary>
        /// <returns>A blank workbook.</returns>
        public static IWorkbookFile Create()
        {
            return Create(WorkbookVersion.Latest);
        }

        /// <summary>
        /// Create a blank workbook file for the specified Tableau version.
        /// </summary>
        /// <param name="version">An <see cref="ITableauFileVersion"/> that specifies the version of Tableau desktop to save an empty workbook for.</param>
        /// <returns>A blank workbook.</returns>
        public static IWorkbookFile Create(ITableauFileVersion version)
        {
            // NOTE: this is all kinds of yuck... we know this creates a consistent workbook, but we also know
            //       it only works because we only create "current format" workbooks right now and we never deal
            //       with requiring to upgrade the workbook. If either of those change we will need a different
            //       mechanism for creating empty workbooks.
            var emptyWb = EmptyWorkbookHelper.ForProductVersion(version.ProductVersion);
            using (var mem = new MemoryStream())
            using (var writer = new StreamWriter(mem))
            {
                writer.Write(emptyWb);
                // Flushing pushes the buffered text into mem before rewinding. Without it, the
                // load would see an empty or partial stream.
                writer.Flush();
                mem.Position = 0;

                // Unknown product versions are allowed so that any version passed in can be
                // loaded. The load reads mem completely, so the workbook survives mem being
                // disposed on return.
                var wbFile = WorkbookFile.Load(mem, new WorkbookFileLoadOptions() { AllowUnknownProductVersions = true });

                // Manifest entries for the requested version are added after loading.
                wbFile.Raw.AddMissingDocumentFormatChangeManifestElements(version.DocumentManifest);

                return wbFile;
            }
        }
    }
}
