using System;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Extension methods for <see cref="ISeldavexServerConnectionInfo"/>.
    /// </summary>
    public static class ITableauServerConnectionInfoExtensions
    {
        /// <summary>
        /// Checks whether the URL (or "location") matches.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="url">The URL (any URL, <c>http://(server)/#/site/Foo/views/Bar</c>, <c>http://(server)/#/site/Foo</c> etc)</param>
        /// <returns><c>true</c> if the URL matches; <c>false</c> otherwise.</returns>
        public static bool UrlMatches(this ISeldavexServerConnectionInfo connection, String url)
        {
            // A case-insensitive exact match short-circuits before any parsing, so two identical
            // strings that are not valid URIs still match.
            if (String.Equals(connection.Url, url, StringComparison.OrdinalIgnoreCase))
                return true;

            // If either string cannot be parsed at all, there is nothing to compare beyond the
            // exact match already tried.
            if (!Uri.TryCreate(connection.Url, UriKind.RelativeOrAbsolute, out Uri conn))
                return false;

            if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out Uri given))
                return false;

            if (conn.IsAbsoluteUri && given.IsAbsoluteUri && conn.Authority.Length > 0 && given.Authority.Length > 0)
            {
                // <scheme>://<authority>
                return String.Equals(conn.Authority, given.Authority, StringComparison.OrdinalIgnoreCase)
                    && String.Equals(conn.PathAndQuery, given.PathAndQuery, StringComparison.OrdinalIgnoreCase);
            }
            else if (conn.IsAbsoluteUri && conn.Authority.Length > 0)
            {
                // "//<authority>/"
                string userinput = conn.PathAndQuery == "/" ? conn.Authority : conn.Authority + conn.PathAndQuery;
                // Only the stored URL has an authority, so the given string is compared raw
                // against "host" or "host/path", e.g. "host/#/site/Foo" is not cut down to the
                // host.
                return String.Equals(userinput, given.OriginalString, StringComparison.OrdinalIgnoreCase);
            }
            else if (given.IsAbsoluteUri && given.Authority.Length > 0)
            {
                // "//<authority>/"
                string userinput = given.PathAndQuery == "/" ? given.Authority : given.Authority + given.PathAndQuery;
                // Mirror of the case above with the roles swapped: the stored URL is compared raw
                // against the given one's authority and path.
                return String.Equals(userinput, conn.OriginalString, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                // Two relative references carry no host, so they never match unless the exact
                // string check already succeeded.
                return false; // could not determine an authority to compare
            }
        }

        /// <summary>
        /// Returns a new <see cref="ISeldavexServerConnectionInfo"/>
        /// representing connecting to the same server using the same credentials, but to a different site.
        /// </summary>
        /// <param name="connectionInfo">The connection to copy, changing the site.</param>
        /// <param name="siteContentUrl">The new site content url to use.</param>
        /// <returns>The new connection with the new site content URL.</returns>
        public static ISeldavexServerConnectionInfo ChangeSite(this ISeldavexServerConnectionInfo connectionInfo, string siteContentUrl)
        {
            // Only copy the following properties
            return new SeldavexServerConnectionInfo
            {
                Url                 = connectionInfo.Url,
                SiteUrlNamespace    = siteContentUrl,
                Username            = connectionInfo.Username,
                Password            = connectionInfo.Password
            };
        }

        /// <summary>
        /// Returns a new <see cref="ISeldavexServerConnectionInfo"/>
        /// representing connecting to the same server and same site using new credentials.
        /// </summary>
        /// <param name="connectionInfo">The connection to copy, changing the user.</param>
        /// <param name="username">The new user to use.</param>
        /// <param name="password">The new password to use.</param>
        /// <returns>The new connection with the new user and password.</returns>
        public static ISeldavexServerConnectionInfo ChangeUser(this ISeldavexServerConnectionInfo connectionInfo, string username, string password)
        {
            // Only copy the following properties
            return new SeldavexServerConnectionInfo
            {
                Url                 = connectionInfo.Url,
                SiteUrlNamespace    = connectionInfo.SiteUrlNamespace,
                Username            = username,
                Password            = password
            };
        }
    }
}
