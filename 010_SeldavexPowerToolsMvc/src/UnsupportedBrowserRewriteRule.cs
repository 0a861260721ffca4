/*
 * A rewrite rule that answers requests from older browsers with a static HTML page instead of the
 * app. The page shows the request's own URL so it can be copied into another browser. The page
 * template is prepared once per type. ApplyRule tests the User-Agent header against a pattern and,
 * on a match, writes the page with the encoded URL and ends the response.
 */
using System;
using System.Text;
using System.Web;
using System.Buffers;
using System.Text.RegularExpressions;

using Microsoft.Net.Http.Headers;

using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Rewrite;

namespace Seldavex.PowerTools.Mvc
{
    public class UnsupportedBrowserRewriteRule : IRule
    {
        /// <summary>
        /// Matches an MSIE version, Presto, Trident with an rv: version, or an iPad, iPhone or iPod
        /// whose OS version is a single digit from 0 to 8; 'iPhone OS 8_4' matches while 'iPhone OS
        /// 12_0' does not.
        /// </summary>
        private static readonly Regex _unsupportedUserAgentRegex = new Regex(
            @"(MSIE ([0-9]+)\.|Presto\/)|Trident/.*rv:([0-9]{1,}[\.0-9]{0,})|(iPad|iPhone|iphone|iPod).*?(OS |os |OS_)([0-8]_)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private const string URL_TOKEN = "$URL$";
        private static readonly string UnsupportedBrowserHtml =
            @"
<!DOCTYPE html><html><head><meta charset=""UTF-8""><meta http-equiv=""X-UA-Compatible"" content=""IE=edge""><title>Browser Not Supported</title><style>html {
  height: 100%;
  width: 100%;
}
body {
  position: absolute;
  width: 100%;
  margin: 0;
  top: 20%;
  font-family: Verdana, Geneva, sans-serif;
  text-align: center;
  color: #4E4E4E;
}

h1 {
  font-size: 32px;
  margin-bottom: 22px;
}

h1, h3 {
  font-weight: normal;
}

h3 {
  font-size: 19px;
}

pre {
  white-space: pre-wrap;       /* CSS 3 */
  white-space: -moz-pre-wrap;  /* Mozilla */
  white-space: -pre-wrap;      /* Opera 4-6 */
  white-space: -o-pre-wrap;    /* Opera 7 */
  word-wrap: break-word;       /* Internet Explorer 5.5+ */

  padding: 0 10px;
}
</style></head></html><body><h1>Your browser is not supported.</h1><h3>We recommend using the latest version of Chrome, Firefox, Safari, or Microsoft Edge.</h3>
<p>Copy and paste this URL into a recommended browser:</p>
<pre><code>" + URL_TOKEN + @"</code></pre>
</body>
";

        /// <summary>
        /// Field initializers run before the static constructor body, so the index is taken while
        /// the token is still in the template. The constructor then cuts the token out, leaving
        /// this index as the insertion point for the URL.
        /// </summary>
        private static readonly int _urlTokenIndex =  UnsupportedBrowserHtml.IndexOf(URL_TOKEN, StringComparison.Ordinal);

        static UnsupportedBrowserRewriteRule()
        {
            UnsupportedBrowserHtml = UnsupportedBrowserHtml.Remove(_urlTokenIndex, URL_TOKEN.Length);
        }

        public void ApplyRule(RewriteContext context)
        {
            var ua = context.HttpContext.Request.Headers[HeaderNames.UserAgent];

            // Requests without a User-Agent header pass through untouched.
            if (ua == Microsoft.Extensions.Primitives.StringValues.Empty)
                return;

            if (_unsupportedUserAgentRegex.IsMatch(ua))
            {
                var html = UnsupportedBrowserHtml.Insert(_urlTokenIndex, HttpUtility.HtmlEncode(context.HttpContext.Request.GetDisplayUrl()));

                context.HttpContext.Response.ContentType = "text/html";
                context.HttpContext.Response.BodyWriter.Write(Encoding.ASCII.GetBytes(html));
                // Ending the response stops later rules and the rest of the pipeline.
                context.Result = RuleResult.EndResponse;
            }
        }
    }
}
