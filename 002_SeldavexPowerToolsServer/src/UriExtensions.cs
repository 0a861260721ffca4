using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    internal static class UriExtensions
    {
        /// <summary>
        /// URI schemes are case-insensitive, so "HTTPS" passes as well.
        /// </summary>
        internal static bool IsHttpOrHttps(this Uri uri)
        {
            // Compare in culture-invariant manner.
            return string.Equals(uri.Scheme, Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase)
                   || string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Relative URLs and non-web schemes such as ftp or file are rejected before any request is
        /// made.
        /// </summary>
        internal static void AssertValueSeldavexServerUrl(this Uri uri)
        {
            if (!uri.IsAbsoluteUri)
                throw new ArgumentException($"Must be an absolute URL", nameof(uri));

            if (!uri.IsHttpOrHttps())
                throw new ArgumentException($"Must be an HTTP or HTTPS URL", nameof(uri));
        }

        internal static Uri GetBaseSeldavexServerUrl(this Uri userUri)
        {
            return new Uri(SeldavexServerUrlHelper.GetBaseUrl(userUri.ToString()));
        }
    }
}
