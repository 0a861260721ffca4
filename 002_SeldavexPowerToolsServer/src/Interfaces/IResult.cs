using System;
using System.Net;
using System.Net.Http;
using System.Linq;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// When Success is true, Exception is null. StatusCode is nullable because a call can fail
    /// before any response arrives.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Indicates whether the call succeeded and whether the contained data is valid and ready for processing
        /// </summary>
        bool Success { get; }
        /// <summary>
        /// HttpResponseCode returned from the last recorded call
        /// </summary>
        HttpStatusCode? StatusCode { get; }
        /// <summary>
        /// Contains exceptions that have been trapped from communications with the server or from data deserialization processing
        /// </summary>
        /// <remarks>
        /// Property should never be null but may be a generic exception. Property will be null when Success is true
        /// </remarks>
        Exception Exception { get; }
        /// <summary>
        /// The raw data returned from the server to allow recovery of unprocessed contents if desired
        /// </summary>
        HttpContent Content { get; }
    }
}
