/*
 * Builds a result from an HTTP response and, when both the result and the status code show
 * failure, adds an exception built from the response and its string content. The protected
 * constructor and FromException build a failed result straight from an exception instead.
 */
using System;
using System.Net;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Extensions;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Serialization;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class RestResult : Result
    {
        protected RestResult(Exception exception, HttpStatusCode? statusCode) : base(exception, statusCode)
        {
        }

        public RestResult(IResponse response) : base(response)
        {
            if (!Success && !IsSuccessStatusCode)
            {
                var exception = Extensions.IResultExtensions.CreateSeldavexServerException(this, response, StringContent);
                AddException(exception);
            }
        }

        /// <summary>
        /// Returns true whenever the XML deserializes, even if it holds no Error element, so err
        /// can be null on success; empty content or a parse exception returns false.
        /// </summary>
        private static bool TryParseSeldavexErrorFromContent(string content, out ISeldavexError err)
        {
            err = null;
            if (string.IsNullOrWhiteSpace(content))
            {
                return false;
            }

            try
            {
                err = content.FromXml<ErrorResponse>()?.Error;
                return true; // successfully parsed.
            }
            catch
            {
                return false; // could not parse; leave value set to null.
            }
        }

        public static IResult FromException(Exception exception, HttpStatusCode? statusCode)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            // A null exception is rejected above, so every result built here carries an exception.
            return new RestResult(exception, statusCode);
        }
    }
}
