using System;
using System.Net.Http;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Carries either a completed HTTP response or the exception that stopped the call; each
    /// constructor sets only one of them.
    /// </summary>
    internal class Response : Interfaces.IResponse
    {
        public HttpResponseMessage HttpResponse { get; }

        public Exception Exception { get; }

        public Response(HttpResponseMessage httpResponse)
        {
            this.HttpResponse = httpResponse;
        }

        public Response(Exception exception)
        {
            this.Exception = exception;
        }
    }
}
