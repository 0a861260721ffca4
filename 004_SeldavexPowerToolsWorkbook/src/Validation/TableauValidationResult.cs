using System;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook.Validation
{
    /// <summary>
    /// Represents a validation failure or warning.
    /// </summary>
    public sealed class TableauValidationResult
    {
        internal TableauValidationResult(TableauValidationSeverity severity, string message, Exception exception)
        {
            Severity = severity;
            Message = message;
            Exception = exception;
        }

        /// <summary>
        /// Gets the validation result's severity.
        /// </summary>
        public TableauValidationSeverity Severity { get; }

        /// <summary>
        /// Gets the validation result message.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Gets the exception.
        /// </summary>
        /// <value>
        /// The exception.
        /// </value>
        public Exception Exception { get; }

        public override string ToString()
        {
            return $"{Severity}: {Message}";
        }

        /// <summary>
        /// From v2021_2_Beta on, results whose message contains "_.fcp." are ignored; a null
        /// message is never ignored.
        /// </summary>
        public static bool ShouldIgnore(TableauValidationResult result, TableauProductVersion version)
        {
            Guard.AgainstNull(result, nameof(result));

            // Generated IDs are treated as always present as of 2021.2.
            return version >= TableauProductVersion.v2021_2_Beta &&
                (result.Message?.Contains("_.fcp.", StringComparison.Ordinal) ?? false);
        }
    }
}
