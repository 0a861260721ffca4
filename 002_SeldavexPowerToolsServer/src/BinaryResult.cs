/*
 * Result wrapper that exposes a response body as a byte array, or carries an exception and an
 * optional status code when built from a failure.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    internal class BinaryResult : Result<byte[]>, IBinaryResult
    {
        public BinaryResult(IResponse response)
            : base(response, whenFailsetExToSeldavexEx: false)
        {
            // Data stays unset for failed responses and for responses without content.
            if (Success && Content != null)
            {
                Data = Content.ReadAsByteArrayAsync().Result;
            }
        }

        protected BinaryResult(Exception exception, System.Net.HttpStatusCode? statusCode)
            : base(exception, statusCode)
        {
        }

        /// <summary>
        /// A null exception is refused, so every result built here carries a cause.
        /// </summary>
        public static IBinaryResult FromException(Exception exception,
                                                  System.Net.HttpStatusCode? statusCode = null)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            return new BinaryResult(exception, statusCode);
        }
    }
}
