namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Being a struct, a default instance has no file format, so the format is inferred from
    /// content.
    /// </summary>
    public struct DataSourceImportOptions
    {
        /// <summary>
        /// Gets or sets the data source file format.
        /// If not set, it is inferred from the file content.
        /// </summary>
        public DataSourceFileFormat? FileFormat { get; set; }

        /// <summary>
        /// Specifies how resources embedded within a packaged file should be loaded.
        /// </summary>
        public PackagedFileLoadMode PackagedFileMode { get; set; }

        /// <summary>
        /// When <see cref="PackagedFileMode"/> <seealso cref="PackagedFileLoadMode.PersistTempFiles"/>, specifies where the resources 
        /// should be extracted before loading.
        /// If not set, they are extracted to the system temporary directory.
        /// </summary>
        public string PackagedFileLoadDirectory { get; set; }

        /// <summary>
        /// Specifies whether a data source with unsupported product version can be loadded.
        /// Not meant to be used by the library users.
        /// </summary>
        public bool AllowUnknownProductVersions { 
            // An explicitly set value, including false, takes precedence; only when unset does the
            // application-wide setting apply, so each options instance can override it.
            get => _allowUnknownProductVersions ?? AppSettings.AllowUnknownProductVersions; 
            set => _allowUnknownProductVersions = value;
        }
        /// <summary>
        /// Nullable so that "never set" can be told apart from an explicit false.
        /// </summary>
        private bool? _allowUnknownProductVersions;
    }
}
