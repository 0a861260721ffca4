using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Options for saving a <see cref="Seldavex.PowerTools.Workbook.V2.IWorkbookHelper"/>
    /// </summary>
    public struct WorkbookFileSaveOptions
    {
        /// <summary>
        /// Internal only, so callers set the save file name through the helper, not here.
        /// </summary>
        internal string? FileName { readonly get; set; }
        private bool? _skipValidation;
        private WorkbookFileFormat fileFormat;
        /// <summary>
        /// Skip validation - use only if you know it will succeed
        /// </summary>
        public bool SkipValidation
        {
            // Unset means read the application-wide setting at the moment of reading.
            get { return this._skipValidation ?? AppSettings.SkipValidation; }
            set { this._skipValidation = value; }
        }
        /// <summary>
        /// Optional: File format - if not explicitly set, the library will try to write in the original format.
        /// </summary>
        public WorkbookFileFormat FileFormat
        {
            readonly get => this.fileFormat;
            set { this.fileFormat = value; }
        }
        public event ValidationEventHandler? ValidationError;
        internal void TriggerValidationError(ValidationEventArgs e)
        {
            this.ValidationError?.Invoke(e);
        }
        internal TableauFileSaveOptions ToSeldavexFileSaveOptions()
        {
            var tfso = new TableauFileSaveOptions();
            // The enum default means no format was chosen, so the original format is kept. Any
            // chosen value other than Twbx becomes Twb.
            if (this.FileFormat != default)
            {
                tfso.FileFormat = this.FileFormat == WorkbookFileFormat.Twbx ? TableauFileFormat.Twbx : TableauFileFormat.Twb;
            }
            tfso.FileName = this.FileName;
            tfso.SkipValidation = this.SkipValidation;
            if (this.ValidationError != null)
            {
                // The handler is copied at conversion time; subscribers added to this struct later
                // do not reach the returned options.
                tfso.ValidationError += this.ValidationError;
            }
            return tfso;
        }
    }
}
