using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Internals;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.Physical;
using PW = Seldavex.PowerTools.Workbook.Physical.Workbook;
using Seldavex.PowerTools.Workbook.StyleThemes;
using Seldavex.PowerTools.Versioning;
using JetBrains.Annotations;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represents a Tableau workbook file.
    /// </summary>
    [PublicAPI]
    public sealed class TableauFile : IDisposable, IBufferChanges
    {
        readonly Lazier<IWorkbookFormatting> _formatting;
        bool _isChanging;
        bool _disposed;

        private event WorkbookChangesCompletedEventHandler _changesCompleted;
        internal event WorkbookChangesCompletedEventHandler ChangesCompleted
        {
            add
            {
                // Adding the same delegate twice registers it once, so a handler never fires twice
                // for one completion. Delegate equality means same target and same method.
                if (_changesCompleted == null || !_changesCompleted.GetInvocationList().Contains(value))
                {
                    _changesCompleted += value;
                }
            }

            remove
            {
                _changesCompleted -= value;
            }
        }

        /// <summary>
        /// Order matters: XFile must be set before RefreshThemeValues, because the StyleTheme
        /// getter reads the workbook and Version. The cube check runs last because it reads
        /// DataSources.
        /// </summary>
        internal TableauFile(XTableauFile xfile)
        {
            XFile = xfile.AgainstNull(nameof(xfile));
            RefreshThemeValues();
            // The formatting object is built only on first access to Formatting, using the load
            // options.
            _formatting = new Lazier<IWorkbookFormatting>(xfile.LoadOptions, () => new WorkbookFormatting(xfile.Workbook));


            Parameters = ParameterCollectionFactory.Create(this);

            DataSources = new DataSourceCollection(this);

            MapSources = new MapSourceCollection(this);

            Actions = new ActionCollection(this);
            Windows = new WindowCollection(this);
            Sheets = new SheetCollection(this);
            Thumbnails = new ThumbnailCollection(this);
            Shapes = new ShapeCollection(this);

            // A workbook with an OLAP cube connection makes construction throw unless the load
            // options allow cubes, so no instance is ever returned for it.
            AssertCubeUsage(xfile.LoadOptions);
        }

        public IWorkbookFormatting Formatting => _formatting.Value;

        private void AssertCubeUsage(TableauFileLoadOptions opts)
        {
            if (opts.AllowCubesExperimental)
            {
                return;
            }

            // The null-conditional chain skips data sources that have no connection or no
            // connection type. Only the first cube found is reported.
            var hasCube = DataSources.FirstOrDefault(x => x?.Connection?.Type?.IsOlapCube == true);
            if (hasCube != null)
            {
                throw new OlapCubeNotSupportedException(hasCube.Caption, hasCube.Connection.Type.FriendlyName);
            }
        }

        [Obsolete("The ability to create new data sources and connections using the Logical API was removed in 1.13.0 due to the complexity of properly supporting these features with Tableau 10's new cross database JOIN functionality. The recommended alternative is to create a \"template\" TDS file for the type of data connection you need and use the Logical API to manipulate this TDS as needed by editing, copying, or importing it into workbooks.")]
        [Obfuscation(Exclude = true)]
        internal ConnectionFactory ConnectionFactory => ConnectionFactory.Default;

        #region Properties
        [Obfuscation(Exclude = true)] 
        internal XTableauFile XFile { get; }

        /// <summary>
        /// Gets the file name of the currently loaded workbook.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName => XFile.FileName;

        public SourcePlatform SourcePlatform => XFile.SourcePlatform;

        /// <summary>
        /// See <see cref="Versions"/> for built-in versions.
        /// </summary>
        public ITableauFileVersion Version => XFile.Version;

        /// <summary>
        /// Gets or sets whether the Tableau workbook is presentation mode or not.
        ///  This is a WorkbookExtended property that only applies when a workbook is open on Tableau desktop.  
        /// </summary>
        public bool PresentationModeEnabled
        {
            get
            {
                // With no windows, presentation mode reads as false.
                if (XFile.Workbook.Windows.IsNullOrEmpty())
                {
                    return false;
                }

                // True if any window has it on, even if the others do not.
                foreach (PW.WindowsLocalType window in XFile.Workbook.Windows)
                {
                    bool? presentationEnabledValue = window.PresMode.DefaultNonEmptyValue();
                    if (presentationEnabledValue == true)
                    {
                        return true;
                    }
                }

                return false;
            }

            set
            {
                // Turning the mode on or off in a workbook without windows first creates one empty
                // window. Setting false therefore still leaves that window in place.
                if (XFile.Workbook.Windows.IsNullOrEmpty())
                {
                    XFile.Workbook.Windows = new List<PW.WindowsLocalType>() { new PW.WindowsLocalType() };
                }

                foreach (PW.WindowsLocalType window in XFile.Workbook.Windows)
                {
                    if (value)
                    {
                        window.PresMode.SetAllOrCreateSingle(true);
                    }
                    else
                    {
                        // False clears the value instead of writing false, so the getter's
                        // DefaultNonEmptyValue finds nothing and reports false.
                        window.PresMode.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Can be set on a <see cref="TableauFile"/>.
        /// </summary>
        public WorkbookTheme StyleTheme
        {
            get
            {
                if (XFile.Workbook != null)
                {
                    if (XFile.Workbook?.StyleTheme != null)
                    {
                        // The first entry whose name parses as a WorkbookTheme wins. Unparsable
                        // names are skipped, and if none parse the result is
                        // WorkbookTheme.Default.
                        foreach (PW.StyleThemeLocalType styleTheme in XFile.Workbook?.StyleTheme)
                        {
                            WorkbookTheme? theme = styleTheme.Name.DefaultParsableValue<WorkbookTheme>();
                            if (theme != null)
                            {
                                return theme.Value;
                            }
                        }
                    }
                }

                return WorkbookTheme.Default;
            }

            set
            {
                // With no style theme entry, one is created. Every existing entry is then set, so
                // all of them agree.
                if (XFile.Workbook.StyleTheme.IsNullOrEmpty())
                {
                    XFile.Workbook.StyleTheme = new List<PW.StyleThemeLocalType>() { new PW.StyleThemeLocalType() };
                }

                foreach (PW.StyleThemeLocalType styleTheme in XFile.Workbook.StyleTheme)
                {
                    styleTheme.Name.SetAllOrCreateSingle(value.GetSeldavexValue());
                }

                // StyleThemeValues depend on the theme and the product version, so they must be
                // rebuilt after every theme change.
                RefreshThemeValues();
            }
        }

        /// <summary>
        /// Refreshes the versioned values that change with theme.
        /// </summary>
        private void RefreshThemeValues()
        {
            StyleThemeValues = StyleThemeFactory.Get(StyleTheme, Version.ProductVersion);
        }

        /// <summary>
        /// Available after setting <see cref="StyleTheme"/> or loading a file. Think of this like version values.
        /// </summary>
        internal IStyleTheme StyleThemeValues { get; private set; }

        /// <summary>
        /// Used to batch changes together from an external API that understands change metadata or via the <see cref="IBufferChanges"/> API.
        /// 
        /// This doesn't assert anything and is better thought of as an indicator the metadata has changed than a gate against updates.
        /// </summary>
        internal bool IsChanging
        {
            get
            {
                return _isChanging;
            }

            set
            {
                // Setting the same value is a no-op, so handlers fire only on a true-to-false
                // transition and not on every false assignment.
                if (_isChanging == value)
                {
                    return;
                }

                _isChanging = value;

                // Handlers run synchronously on the thread that clears the flag, before the setter
                // returns.
                if (!_isChanging && _changesCompleted != null)
                {
                    Logger.Information("Firing TableauFile.ChangesCompleted event handlers.");
                    _changesCompleted(new WorkbookChangesCompletedEventArgs(this));
                    Logger.Information("TableauFile.ChangesCompleted event handlers completed.");
                }
            }
        }

        /// <summary>
        /// The format of the file specified when the workbook was loaded or the default from the type of file loaded from disk.
        /// </summary>
        public TableauFileFormat PreferredSaveFormat => XFile.PreferredSaveFormat;

        public PackagedFileCollection PackagedFiles => XFile.PackagedFiles;

        public SheetCollection Sheets { get; }

        /// <summary>
        /// Gets a sub-collection of only <see cref="Dashboard"/> sheets.
        /// </summary>
        /// <value>
        /// The dashboards.
        /// </value>
        public DashboardCollection Dashboards => Sheets.Dashboards;

        public StoryboardCollection Storyboards => Sheets.Storyboards;

        /// <summary>
        /// Gets a sub-collection of only @<see cref="Worksheet"/> sheets.
        /// </summary>
        /// <value>
        /// The worksheets.
        /// </value>
        public WorksheetCollection Worksheets => Sheets.Worksheets;

        public DataSourceCollection DataSources { get; }

        public MapSourceCollection MapSources { get; }

        public ShapeCollection Shapes { get; } //used only at the TableauFile/workbook level

        internal ThumbnailCollection Thumbnails { get; }

        public ActionCollection Actions { get; }

        internal WindowCollection Windows { get; }

        public ParameterCollection Parameters { get; }

        #endregion

        #region Save Methods
        /// <summary>
        /// Calls <see cref="Save(string,Tableau.PowerTools.Workbook.TableauFileSaveOptions)"/> using defaults.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Save(string fileName)
        {
            Save(fileName, new TableauFileSaveOptions());
        }

        /// <summary>
        /// Saves a TWB or TWBX to the specified filename.
        /// </summary>
        /// <param name="fileName">The filename.</param>
        /// <param name="options">Defaults to <see cref="TableauFile.PreferredSaveFormat"/> if unspecified.</param>
        public void Save(string fileName, TableauFileSaveOptions options)
        {
            // Buffered collection edits are written to the XML first, so the packager and the
            // saved file see them. The same order is used in every Save overload.
            this.FlushChanges();

            //Save As packaged workbook option
            if (options.FileFormat.GetValueOrDefault(PreferredSaveFormat) == TableauFileFormat.Twbx)
            {
                var packager = new WorkbookPackager();
                packager.PackageFiles(this, options.SearchPaths);
            }

            XFile.Save(fileName, options);
        }

        public void Save(Stream stream, TableauFileSaveOptions options)
        {
            this.FlushChanges();

            if (options.FileFormat.GetValueOrDefault(PreferredSaveFormat) == TableauFileFormat.Twbx)
            {
                var packager = new WorkbookPackager();
                packager.PackageFiles(this, options.SearchPaths);
            }

            XFile.Save(stream, options);
        }

        public void Save(Func<Stream> streamFunc, TableauFileSaveOptions options)
        {
            this.FlushChanges();

            if (options.FileFormat.GetValueOrDefault(PreferredSaveFormat) == TableauFileFormat.Twbx)
            {
                var packager = new WorkbookPackager();
                packager.PackageFiles(this, options.SearchPaths);
            }

            XFile.Save(streamFunc, options);
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Parses the specified workbook XML.
        /// </summary>
        /// <param name="workbookXmlBytes">The workbook XML.</param>
        /// <returns></returns>
        internal static TableauFile Parse(byte[] workbookXmlBytes, Encoding encoding = null, TableauFileLoadOptions options = default(TableauFileLoadOptions))
        {
            var xfile = XTableauFile.Parse(workbookXmlBytes, encoding, options);
            return new TableauFile(xfile);
        }

        /// <summary>
        /// Parses the specified workbook XML.
        /// </summary>
        /// <param name="workbookXml">The workbook XML.</param>
        /// <returns></returns>
        public static TableauFile Parse(string workbookXml, TableauFileLoadOptions options = default(TableauFileLoadOptions))
        {
            var xfile = XTableauFile.Parse(workbookXml, options);
            return new TableauFile(xfile);
        }

        public static TableauFile Create()
        {
            // Files made here are created at WorkbookVersion.Latest. Use the overload with a
            // version to target an older one.
            return Create(WorkbookVersion.Latest);
        }

        public static TableauFile Create(ITableauFileVersion version)
        {
            var xfile = XTableauFile.Create(version);
            return new TableauFile(xfile);
        }

        /// <summary>
        /// Loads a workbook from the given filename.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static TableauFile Load(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            // Only the format is needed here, so the version lookup is skipped. An unrecognised
            // file throws before any parsing.
            var fileInfo = new TableauFileInfo(fileName, doLookupVersion: false);
            if (!fileInfo.IsValid)
            {
                throw new ApplicationException("File is not a valid Tableau file. File: " + fileName);
            }

            return Load(fileName, fileInfo.FileFormat);
        }

        /// <summary>
        /// Loads the specified file from disk as either a TWB or TWBX.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="format">The format.</param>
        /// <returns></returns>
        public static TableauFile Load(string fileName, TableauFileFormat format)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            var options = new TableauFileLoadOptions { FileFormat = format };
            return Load(fileName, options);
        }

        public static TableauFile Load(Stream stream, TableauFileFormat format, PackagedFileLoadMode packagedFileMode)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }


            var options = new TableauFileLoadOptions { FileFormat = format, PackagedFileMode = packagedFileMode };
            return Load(stream, options);
        }

        public static TableauFile Load(string fileName, TableauFileLoadOptions options)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            
            var xfile = XTableauFile.Load(fileName, options);
            return new TableauFile(xfile);
        }

        /// <summary>
        /// Loads a workbook from the given <see cref="Stream"/>.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public static TableauFile Load(Stream stream, TableauFileLoadOptions options)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            var xfile = XTableauFile.Load(stream, options);
            return new TableauFile(xfile);
        }

        public static TableauFile Load(XTableauFile xfile)
        {
            if (xfile == null)
            {
                throw new ArgumentNullException(nameof(xfile));
            }

            // This instance wraps the result of Copy rather than the caller's object, so disposing
            // it disposes that result and leaves the passed xfile alone.
            var copy = xfile.Copy();
            return new TableauFile(copy);
        }

        #endregion

        /// <summary>
        /// Finds the sheet on this <see cref="TableauFile"/>. Null if not found.
        /// </summary>
        /// <param name="name">Name or caption of the sheet.</param>
        /// <returns></returns>
        public Sheet FindSheet(string name)
        {
            return Sheets[name];
        }

        /// <summary>
        /// Determines whether [contains sheet] [the specified name].
        /// </summary>
        /// <param name="name">Name or caption of the sheet.</param>
        /// <returns>
        /// 	<c>true</c> if [contains sheet] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasSheet(string name)
        {
            return this.Sheets.Contains(name);
        }

        public IEnumerable<Thumbnail> GetThumbnails()
        {
            // Sheets without a thumbnail are left out instead of yielding nulls.
            return Sheets.Select(x => x.Thumbnail).ExceptNulls();
        }

        public TableauFile Copy()
        {
            // Without this flush, edits still buffered in the collections would be missing from
            // the copy.
            this.FlushChanges();
            var copy = XFile.Copy();
            return new TableauFile(copy);
        }

        void IBufferChanges.FlushChanges()
        {
            const string name = nameof(TableauFile) + "." + nameof(IBufferChanges.FlushChanges) + "()";
            Logger.Start(name);

            // Parameters, data sources and sheets are flushed in this order before shared views
            // are tidied. Logger.Stop sits in finally so the timing is closed even if a flush
            // throws.
            try
            {
                ((IBufferChanges)this.Parameters).FlushChanges();
                ((IBufferChanges)this.DataSources).FlushChanges();
                ((IBufferChanges)this.Sheets).FlushChanges();
                if (_formatting.IsValueCreated)
                    ((WorkbookFormatting)_formatting.Value).Save();

                //Remove shared views that have no child elements.
                var sharedViews = XFile.Workbook.SharedViews.ToList();
                // The loop runs over the ToList snapshot, because removing from SharedViews while
                // enumerating it directly would invalidate the enumerator.
                foreach (var sharedView in sharedViews)
                {
                    // A shared view with no child elements is removed. Attributes alone do not
                    // keep it.
                    if (!sharedView.Untyped.HasElements)
                        XFile.Workbook.SharedViews.Remove(sharedView);
                }
            }
            finally
            {
                Logger.Stop(name);
            }
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <param name="validationHandler">The validation handler.</param>
        /// <returns></returns>
        public bool Validate(ValidationEventHandler validationHandler = null)
        {
            ((IBufferChanges)this).FlushChanges();
            // Validate flushes first, so pending edits are validated too.
            return XFile.Validate(validationHandler);
        }

        #region IDisposable Implementation

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls, and a later finalizer run, do nothing.
            if (!_disposed)
            {
                // From the finalizer disposing is false, so XFile is not touched there, since
                // other managed objects may already be finalized.
                if (disposing)
                {
                    if (XFile != null)
                    {
                        XFile.Dispose();
                    }
                }

                _disposed = true;
            }
        }

        ~TableauFile()
        {
            Dispose(false);
        }
        #endregion

        internal bool IsCompatible(TableauProductVersion version)
        {
            return XFile.IsCompatible(version);
        }
    }
}
