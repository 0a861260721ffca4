using System;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// One problem found while validating a document against a simple schema.
    /// </summary>
    public class ValidationEventArgs : EventArgs
    {
        public ValidationEventArgs(string message, ValidationSeverity severity)
        {
            Message = message;
            Severity = severity;
        }

        public string Message { get; }

        public ValidationSeverity Severity { get; }

        public override string ToString()
        {
            return Severity + ": " + Message;
        }
    }
}
