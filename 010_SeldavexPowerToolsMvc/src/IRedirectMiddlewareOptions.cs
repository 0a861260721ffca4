using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// Options of a <see cref="RedirectMiddleware"/>; paths matching <see cref="AllowlistUrlPath"/> are never redirected.
    /// </summary>
    public interface IRedirectMiddlewareOptions
    {
        Regex AllowlistUrlPath { get; }
    }
}
