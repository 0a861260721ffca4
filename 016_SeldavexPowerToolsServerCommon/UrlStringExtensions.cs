using System;

namespace Seldavex.PowerTools.Server.Common
{
    public static class UrlStringExtensions
    {
        /// <summary>
        /// The port of an absolute URL (the scheme's default when it names none); null for null or a string that is not a URL.
        /// </summary>
        public static ushort? ParseUriPort(this string url)
            => Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Port >= 0 ? (ushort)uri.Port : null;
    }
}
