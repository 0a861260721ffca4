using System;
using System.Linq;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;

namespace Seldavex.PowerTools.Server.WgServer
{
    /// <summary>
    /// Result of a JSON web API method. The server can answer with an <c>errors</c> list instead of
    /// a result; the call then fails with the first error.
    /// </summary>
    internal class WebApiResult<T> : Result<T>
    {
        public WebApiResult(IResponse response)
            : base(response, whenFailsetExToSeldavexEx: false)
        {
            var error = ReadFirstError();
            if (error != null)
            {
                Success = false;
                AddException(error.ToException());
            }
        }

        public WebApiResult(IResult result, T data)
            : base(result, data)
        {
        }

        private WebApiError ReadFirstError()
        {
            if (string.IsNullOrWhiteSpace(StringContent) || !StringContent.TrimStart().StartsWith("{", StringComparison.Ordinal))
            {
                return null;
            }

            try
            {
                return ParseJsonContent<WebApiErrorResult>()?.Errors?.FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
    }
}
