using System;
using System.Runtime.Serialization;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Thrown when there has been a failure to locate a valid license for the SDK.
    /// </summary>
    public sealed class WorkbookSdkLicenseException : ApplicationException
    {
        /// <summary>
        /// Creates an instance of the <see cref="WorkbookSdkLicenseException"/> class.
        /// </summary>
        /// <param name="message">Error message to return.</param>
        public WorkbookSdkLicenseException(string message) : base(message) { }

        /// <summary>
        /// Creates an instance of the <see cref="WorkbookSdkLicenseException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        public WorkbookSdkLicenseException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
