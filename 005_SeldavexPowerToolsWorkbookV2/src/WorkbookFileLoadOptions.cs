namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Additional options for <see cref="Seldavex.PowerTools.Workbook.V2.IWorkbookHelper"/> working with file.
    /// </summary>
    public struct WorkbookFileLoadOptions
    {
        private bool? _allowUnknownProductVersions;
        /// <summary>
        /// Indicates whether save methods can be called on file with product version we don't know about.
        /// Set this to <c>false</c> to disallow to save file of version not supported by this version of PowerTools.
        /// </summary>
        public bool AllowUnknownProductVersions
        {
            // An unset flag falls back to the application-wide setting each time it is read, so a
            // later change to that setting still applies.
            get { return this._allowUnknownProductVersions ?? AppSettings.AllowUnknownProductVersions; }
            set { this._allowUnknownProductVersions = value; }
        }
        /// <summary>
        /// Optional: File format - if not explicitly set, the library will try to read it from file extension.
        /// </summary>
        public WorkbookFileFormat FileFormat { get; set; }
        /// <summary>
        /// Optional: Preferred file name when writing the file
        /// </summary>
        public string? FileName { get; set; }
        /// <summary>
        /// Has no documented default; an unset value is the enum's default member.
        /// </summary>
        public PackagedFileLoadMode PackagedFileMode { get; set; }
    }
}
