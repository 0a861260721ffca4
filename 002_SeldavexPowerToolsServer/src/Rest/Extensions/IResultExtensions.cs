/*
 * Turns an error HTTP response into a SeldavexServerException. The body is first read as an XML
 * error response. If that yields an error, it is used as is; otherwise a generic error is built
 * whose detail carries the HTTP response and raw content.
 */
#pragma warning disable 1591  // These functions and their parameters are very self explanatory...

using System;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Serialization;

namespace Seldavex.PowerTools.Server.Rest.Extensions
{
    static class IResultExtensions
    {
        internal const string GENERIC_ERROR_MESSAGE = "Seldavex Server REST API responded with an error or unexpected content. See the details for more information.";

        public static SeldavexServerException CreateSeldavexServerException(this IResult result, IResponse? response, string content)
        {
            if (result is null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            // Null, empty, whitespace, unparsable or error-less content all land here, giving an
            // Error with an empty Code and GENERIC_ERROR_MESSAGE; a null response hands a null
            // HttpResponse to the detail builder.
            if (!TryParseSeldavexErrorFromContent(content, out var err))
            {
                err = new Error()
                {
                    Code = string.Empty,
                    Summary = GENERIC_ERROR_MESSAGE,
                    Detail = Result.GetHttpDetailsForExceptionMessageIncludingStringContent(response?.HttpResponse, content),
                };
            }

            return new SeldavexServerException(err);
        }

        private static bool TryParseSeldavexErrorFromContent(string content, out ISeldavexError? err)
        {
            err = null;

            if (string.IsNullOrWhiteSpace(content))
            {
                return false;
            }

            // Any parse exception is swallowed and reported as false, so a malformed body falls
            // back to the generic error instead of throwing.
            try
            {
                err = content?.FromXml<ErrorResponse>()?.Error;
                return err != null;
            }
            catch
            {
                // parse error, ignore exception
                return false;
            }
        }
    }
}
