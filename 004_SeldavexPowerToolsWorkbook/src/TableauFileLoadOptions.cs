using Seldavex.PowerTools.Workbook.Validation;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Describes options to use when loading a Tableau file. The sensible defaults make using this class optional.
    /// </summary>
    public struct TableauFileLoadOptions
    {
        /// <summary>
        /// Nullable so an unset option falls back to the AppSettings value at read time, while an
        /// explicit false still overrides it.
        /// </summary>
        private bool? _allowUnknownProductVersions;
        private TableauFileFormat? _fileFormat;
        private bool? _disableLazyLoading;
        private string _fileName;
        /// <summary>
        /// A default struct leaves this at the enum's zero value, so that member is the implicit
        /// mode.
        /// </summary>
        private PackagedFileLoadMode _packagedFileMode;
        private bool _allowCubesExperimental;

        /// <summary>
        /// Indicates whether to allow loading a file with an unknown Tableau Client version.
        /// </summary>
        public bool AllowUnknownProductVersions
        {
            // Reads the shared setting on each access, so later AppSettings changes show through
            // until a value is set here.
            get { return _allowUnknownProductVersions ?? AppSettings.AllowUnknownProductVersions; }
            set { _allowUnknownProductVersions = value; }
        }

        /// <summary>
        /// Forces the Powertools to load a file with a specific version.
        /// </summary>
        public TableauFileFormat? FileFormat
        {
            // Null means no forced version; the format is left to the loading code.
            get { return _fileFormat; }
            set { _fileFormat = value; }
        }
        
        /// <summary>
        /// Indicates whether to disable lazy loading and load the entire document into memory.
        /// </summary>
        public bool DisableLazyLoading
        {
            // Same fallback as AllowUnknownProductVersions: unset reads AppSettings, set values
            // stick.
            get { return _disableLazyLoading ?? AppSettings.DisableLazyLoading; }
            set { _disableLazyLoading = value; }
        }

        /// <summary>
        /// A value indicating the full file name of the packaged file being loaded.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Specifies how to deal with a packaged file containing datasource content. This doesn't apply to a .twb workbook file or .tds datasource file.
        /// </summary>
        public PackagedFileLoadMode PackagedFileMode
        {
            get { return _packagedFileMode; }
            set { _packagedFileMode = value; }
        }

        /// <summary>
        /// Specifies whether or not to allow load and saving of files with experimental cube connection features.
        /// </summary>
        public bool AllowCubesExperimental
        {
            get { return _allowCubesExperimental; }
            set { _allowCubesExperimental = value; }
        }
    }
}
