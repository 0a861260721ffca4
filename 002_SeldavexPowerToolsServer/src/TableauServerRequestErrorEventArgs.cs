using System;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Passed to <see cref="TableauServerConnectionOptions.UnhandledRequestError"/> event callers.
    /// </summary>
    public class TableauServerRequestErrorEventArgs : EventArgs
    {
        /// <summary>
        /// The exception that was thrown. For WebExceptions, this will be a 
        /// <see cref="UnwrappedWebException"/> instead.
        /// </summary>
        public Exception ExceptionThrown { get; }

        /// <summary>
        /// Gets specifies how to handle the exception. Default is <see cref="SeldavexServerRequestErrorAction.ThrowException"/>.
        /// </summary>
        public SeldavexServerRequestErrorAction Action { get; set; }

        /// <summary>
        /// Creates a new instance of the <see cref="TableauServerRequestErrorEventArgs"/> class.
        /// </summary>
        /// <param name="exception">The exception that was the cause of the failure.</param>
        public TableauServerRequestErrorEventArgs(Exception exception)
        {
            // A null exception is rejected so handlers can always read ExceptionThrown.
            ExceptionThrown = exception ?? throw new ArgumentNullException(nameof(exception));
        }
    }
}
