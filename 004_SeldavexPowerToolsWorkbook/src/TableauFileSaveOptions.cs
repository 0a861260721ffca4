using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Validation;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Describes options to use when saving a Tableau file.
    /// </summary>
    public struct TableauFileSaveOptions
    {
        /// <summary>
        /// Nullable so an unset option defers to AppSettings.SkipValidation.
        /// </summary>
        private bool? _skipValidation;
        private TableauFileFormat? _fileFormat;
        private List<string> _searchPaths;
        private string _safeFileName;

        internal string FileName
        {
            get { return _safeFileName; }
            set { _safeFileName = value; }
        }

        /// <summary>
        /// Indicates whether to skip validation when saving the Tableau file.
        /// </summary>
        public bool SkipValidation
        {
            get { return _skipValidation ?? AppSettings.SkipValidation; }
            set { _skipValidation = value; }
        }

        /// <summary>
        /// Specifies the desired file format to save with.
        /// </summary>
        public TableauFileFormat? FileFormat
        {
            get { return _fileFormat; }
            set { _fileFormat = value; }
        }

        /// <summary>
        /// List of paths to use to find referenced files such as background images and embedded or local data extracts.
        /// </summary>
        public IList<string> SearchPaths
        {
            // Created on first read and kept in the field; because this is a struct, a copy taken
            // before that first read gets its own separate list.
            get
            {
                if (_searchPaths == null)
                {
                    _searchPaths = new List<string>();
                }
                return _searchPaths;
            }
        }

        /// <summary>
        /// Fired when validation encounters an error.
        /// </summary>
        public event ValidationEventHandler ValidationError;

        /// <summary>
        /// With no subscriber the error is silently dropped here; any handling of Ignore is left to
        /// the caller.
        /// </summary>
        internal void TriggerValidationError(ValidationEventArgs e)
        {
            if (ValidationError != null)
            {
                ValidationError(e);
            }
        }
    }
}
