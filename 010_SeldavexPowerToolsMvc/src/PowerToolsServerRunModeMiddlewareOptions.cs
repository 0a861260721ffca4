/*
 * Holds an optional compiled, case-insensitive regex built from a URL path pattern. A null or
 * empty pattern leaves AllowlistUrlPath null, and an invalid pattern makes the Regex constructor
 * throw.
 */
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Mvc
{
    public class PowerToolsServerRunModeMiddlewareOptions : IRedirectMiddlewareOptions
    {
        public Regex AllowlistUrlPath { get; }

        public PowerToolsServerRunModeMiddlewareOptions(string disabledUrlPathAllowlistPattern = null)
        {
            if (string.IsNullOrEmpty(disabledUrlPathAllowlistPattern))
            {
                AllowlistUrlPath = null;
            }
            else
            {
                AllowlistUrlPath = new Regex(disabledUrlPathAllowlistPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            }
        }
    }
}
