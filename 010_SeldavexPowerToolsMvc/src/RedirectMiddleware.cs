using System;
using System.Net;
using System.Text.RegularExpressions;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;

namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// Base for middleware that sends requests elsewhere; paths on the allowlists are never
    /// redirected unless the allowlists are skipped.
    /// </summary>
    public abstract class RedirectMiddleware
    {
        private readonly IRedirectMiddlewareOptions _options;
        private readonly bool _skipUrlAllowlists;

        public RedirectMiddleware(IRedirectMiddlewareOptions options, bool skipUrlAllowlists)
        {
            _options = options;
            _skipUrlAllowlists = skipUrlAllowlists;
        }

        /*
         * NOTE: This was "standard" and added for use with tabadmin-web. Keep it that way.
         */
        private static readonly Regex STANDARD_URL_ALLOWLIST = 
            new Regex("^/error|^/status|^/setup|^/is-running|^/is-ready", RegexOptions.IgnoreCase | RegexOptions.Compiled);


        /// <summary>
        /// Returns true when a redirect response was set, false when the path is allowlisted;
        /// callers must not redirect again after false.
        /// </summary>
        protected bool Redirect(HttpContext context, string path, string query = null)
        {
            var url = context.Request.Path;

            if (!_skipUrlAllowlists)
            {
                // Prefix match on the path, ignoring case, so "/statusX" and "/errors/1" are
                // exempt as well.
                if (STANDARD_URL_ALLOWLIST.IsMatch(url))
                    return false;

                if (_options?.AllowlistUrlPath != null && _options.AllowlistUrlPath.IsMatch(url))
                    return false;
            }


            //NOTE: Add host name back here because if we're behind a proxy using httprediect
            //      the redirect (if not absolute) will redirect back to the internal port.
            var request = context.Request;
            // A missing port becomes -1, which UriBuilder treats as the default port for the
            // scheme.
            var uriBuilder = new UriBuilder(request.Scheme, request.Host.Host, request.Host.Port ?? -1, path, query);

            context.Response.Redirect(uriBuilder.ToString());
                       
            return true;
        }

        protected string BuildRedirectBackQueryString(HttpContext context, string key = "redirectTo")
        {
            string path = context.Request.GetEncodedPathAndQuery();

            // Example: "/a?b=1" becomes "?redirectTo=%2Fa%3Fb%3D1".
            return "?" + key + "=" + WebUtility.UrlEncode(path);
        }
    }
}
