using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// The exception that is thrown when the version of a Tableau Workbook doesn't match the expected version.
    /// </summary>
    [Serializable]
    public sealed class TableauVersionMismatchException : InvalidOperationException
    {
        /// <summary>
        /// The version that the workbook was expected to load with
        /// </summary>
        public string ExpectedDocVersion { get; private set; }

        /// <summary>
        /// The version that the workbook is listed as with in its header
        /// </summary>
        public string ActualDocVersion { get; private set; }

        /// <summary>
        /// Initialize a new TableauVersionMismatchException.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="expectedVersion"></param>
        /// <param name="actualVersion"></param>
        public TableauVersionMismatchException(string message, string expectedVersion, string actualVersion)
            : base(message + string.Format(" [Expected: {0}, Actual: {1}]", expectedVersion, actualVersion))
        {

            // Kept as separate properties so callers can compare versions without parsing the
            // message.
            this.ExpectedDocVersion = expectedVersion;
            this.ActualDocVersion   = actualVersion;
        }


        // This constructor is required by the framework.
        public TableauVersionMismatchException(SerializationInfo info,StreamingContext context) : base(info, context) {}
    }
}
