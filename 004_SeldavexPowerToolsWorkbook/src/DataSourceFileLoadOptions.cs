namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// The options a data-source file was loaded with: the format it was read as and how its packaged files are read.
    /// </summary>
    public struct DataSourceFileLoadOptions
    {
        private bool? _allowUnknownProductVersions;

        /// <summary>
        /// Indicates whether to allow loading a file with an unknown Tableau Client version; unset reads the AppSettings value.
        /// </summary>
        public bool AllowUnknownProductVersions
        {
            get { return _allowUnknownProductVersions ?? AppSettings.AllowUnknownProductVersions; }
            set { _allowUnknownProductVersions = value; }
        }

        /// <summary>
        /// The format the file was read as (.tds or the .tdsx zip); null when it was not read from a file.
        /// </summary>
        public DataSourceFileFormat? FileFormat { get; set; }

        /// <summary>
        /// How the packaged files of a .tdsx are read.
        /// </summary>
        public PackagedFileLoadMode PackagedFileMode { get; set; }
    }
}
