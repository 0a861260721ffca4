/*
 * Typed form of RestResult that adds a server exception on failure unless the failure came from
 * deserializing the body. It can also copy the status of another result with new data, which lets
 * a failure pass on under a different data type.
 */
using System;
using System.Net;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Extensions;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class RestResult<TData> : Result<TData>
    {
        protected RestResult(Exception exception, HttpStatusCode? statusCode) : base(exception, statusCode)
        {
        }

        public RestResult(IResponse response) : base(response)
        {
            // ErrorDeserializingData is excluded so a body that fails to parse is not reported as
            // a server error.
            if (!Success && !IsSuccessStatusCode && !ErrorDeserializingData)
            {
                // create an exception from response
                var exception = Extensions.IResultExtensions.CreateSeldavexServerException(this, response, StringContent);
                AddException(exception);
            }
        }

        /// <summary>
        /// Publisher uses this to return a failed upload or initiate result as IResult&lt;T&gt;
        /// with default data.
        /// </summary>
        public RestResult(IResult result, TData data) : base(result, data)
        {
        }

        public static new IResult<TData> FromException(Exception exception, HttpStatusCode? statusCode = default)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            return new RestResult<TData>(exception, statusCode);
        }
    }
}
