/*
 * Treats every status code from 300 to 399 inclusive as a redirect, so 304 NotModified counts too.
 */
using System.Net;

namespace Seldavex.PowerTools.Server.Extensions
{
    internal static class HttpStatusCodeExtensions
    {
        public static bool IsRedirect(this HttpStatusCode statusCode)
        {
            var code = (int)statusCode;
            return code >= 300 && code <= 399;
        }
    }
}
