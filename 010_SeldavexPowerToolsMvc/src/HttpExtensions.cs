using System;
using System.Net;

using Microsoft.AspNetCore.Http;

namespace Seldavex.PowerTools.Mvc
{
    public static class HttpExtensions
    {
        private const string REQUESTED_WITH_HEADER = "X-Requested-With";

        /// <summary>
        /// True for requests sent by script (XMLHttpRequest).
        /// </summary>
        public static bool IsAjaxRequest(this HttpContext context)
            => string.Equals(context.Request.Headers[REQUESTED_WITH_HEADER], "XMLHttpRequest", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// True when the request comes from this machine: from a loopback address, or from the
        /// connection's own local address; a request without a remote address counts as local.
        /// </summary>
        public static bool IsLocal(this HttpRequest request)
        {
            var connection = request.HttpContext.Connection;

            if (connection.RemoteIpAddress == null)
                return true;

            if (IPAddress.IsLoopback(connection.RemoteIpAddress))
                return true;

            return connection.RemoteIpAddress.Equals(connection.LocalIpAddress);
        }
    }
}
