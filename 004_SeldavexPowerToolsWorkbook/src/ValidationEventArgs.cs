using System;
using Seldavex.PowerTools.Workbook.Validation;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Provides data for the validation events.
    /// </summary>
    public sealed class ValidationEventArgs : EventArgs
    {
        public ValidationEventArgs(TableauValidationResult validationResult)
        {
            // No null check, so Result may be null if a caller passes one.
            this.Result = validationResult;
        }

        /// <summary>
        /// Specifies whether to ignore the error or not ( Default = false ).
        /// </summary>
        public bool Ignore
        {
            // Starts false; handlers set it to true to ask that the error be ignored.
            get;
            set;
        }

        /// <summary>
        /// The validation result.
        /// </summary>
        public TableauValidationResult Result
        {
            get;
            private set;
        }
    }
}
