using System;

namespace Seldavex.PowerTools.Workbook.Validation
{
    /// <summary>Raised when a workbook fails validation.</summary>
    public class TableauValidationException : Exception
    {
        public TableauValidationException(string message)
            : base(message)
        {
        }

        public TableauValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
