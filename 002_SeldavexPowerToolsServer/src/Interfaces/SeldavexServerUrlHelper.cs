using Microsoft.Extensions.Logging;

using System;
using System.IO;
using System.Text;

using Seldavex.PowerTools.Collections.Generic;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public static class SeldavexServerUrlHelper
    {
        public static string PrependHttpScheme(this string url) => PrependParticularScheme(url, @"http://");

        public static string PrependHttpsScheme(this string url) => PrependParticularScheme(url, @"https://");

        private static string PrependParticularScheme(string url, string prefix)
        {
            // A null or empty URL gives string.Empty rather than a prefixed scheme.
            if (url.IsNullOrEmpty())
            {
                return string.Empty;
            }

            // Trim is applied only when a prefix is added; a URL that already has a scheme is
            // returned untouched.
            return IsMissingScheme(url) ? prefix + url.Trim() : url;
        }

        /// <summary>
        /// Null counts as having a scheme. Text that does not parse as an absolute URI counts as
        /// missing one. "localhost:8000" parses with scheme "localhost" and path "8000"; the path
        /// lacks a leading "/", so it also counts as missing a scheme. File URIs are excluded from
        /// that rule.
        /// </summary>
        public static bool IsMissingScheme(string url)
        {
            if (url == null)
            {
                return false;
            }

            _ = Uri.TryCreate(url, UriKind.Absolute, out var uri);
            return string.IsNullOrEmpty(uri?.Scheme) || uri == null
                ? true
                : uri.AbsolutePath.Length != 0 && !uri.AbsolutePath.StartsWith(@"/", StringComparison.Ordinal) && uri.Scheme != Uri.UriSchemeFile;
        }

        public static string UrlEncodeWorkbookName(string workbookName)
        {
            // Spaces in workbook or view names, and also query string args with + or & (see below)
            //convert directly to web-url compatible slugs.
            //Unless already encoded in the ContentUrl values, we have to do our own clean-up
            return System.Text.RegularExpressions
                .Regex.Replace(workbookName, "[ &+:%/()]", "")
                .Replace(".", "_", StringComparison.Ordinal);
        }

        public static string UrlEncodeViewName(string viewName) => UrlEncodeWorkbookName(viewName);

        public static string BuildWorkbookUrl(string baseUrl, string siteUrlNamespace, int workbookId)
        {
            var sitePath = BuildSiteUrl(baseUrl, siteUrlNamespace);
            return $@"{sitePath}/workbooks/{workbookId}";
        }

        public static string BuildLegacyWorkbookUrl(string baseUrl, string siteUrlNamespace, string contentUrl)
            => $@"{BuildLegacySiteUrl(baseUrl, siteUrlNamespace)}/workbooks/{contentUrl}";

        public static string BuildViewUrl(string baseUrl, string siteUrlNamespace, string workbookContentUrl, string viewContentUrl)
        {
            var sitePath = BuildSiteUrl(baseUrl, siteUrlNamespace);
            return $@"{sitePath}/views/{UrlEncodeWorkbookName(workbookContentUrl)}/{UrlEncodeViewName(viewContentUrl)}";
        }

        public static string BuildViewUrl(string baseUrl, string workbookName, string viewName)
        {
            var baseUri = new Uri(baseUrl);
            return new Uri(baseUri, Path.Combine(baseUri.AbsolutePath, @"views", UrlEncodeWorkbookName(workbookName), UrlEncodeViewName(viewName))).ToString();
        }

        public static string BuildPublishedDataSourceUrl(string baseUrl, string siteUrlNamespace, int dataSourceId)
        {
            var sitePath = BuildSiteUrl(baseUrl, siteUrlNamespace);
            return $@"{sitePath}/datasources/{dataSourceId}";
        }

        public static string BuildLegacyPublishedDataSourceUrl(string baseUrl, string siteUrlNamespace, string contentUrl)
            => $@"{BuildLegacySiteUrl(baseUrl, siteUrlNamespace)}/datasources/{contentUrl}";

        public static string GetBaseUrl(string seldavexUrl)
        {
            // the point of this method is to cover the scenario where a user types a deep link
            // containing workbook/site information into a web browser, and then takes that
            // URL to Seldavex Power Tools to use when connecting.  PT will need just the base URL
            // since it will build its own deep link URLs
            if (seldavexUrl.IsNullOrEmpty())
            {
                // Null becomes an empty string; an empty string is returned as is.
                return seldavexUrl ?? string.Empty;
            }

            var index = seldavexUrl.IndexOf(@"/#", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                seldavexUrl = seldavexUrl.Substring(0, index);
            }

            // strip off anything after the "site URL", which can be arbitrary if a workbook is set to use a custom URL
            // for example:  http://tab-server/t/MySite/views/X/Y&:embed=n&:refresh=n
            index = seldavexUrl.IndexOf(@"/t/", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                seldavexUrl = seldavexUrl.Substring(0, index);
            }

            return seldavexUrl;
        }

        /// <summary>
        /// Given the base Seldavex URL (i.e., http://tab-server) and the unique site URL (
        /// mySite in http://tab-server/t/mySite), will safely build the full URL
        /// </summary>
        public static string BuildSiteUrl(string baseUrl, string siteUrlNamespace)
        {
            baseUrl = baseUrl?.TrimEnd('/') ?? string.Empty;
            var stringBuilder = new StringBuilder(baseUrl);
            stringBuilder.Append(@"/#");

            // NOTE: This EscapeUriString ALREADY must have happened, we CANNOT do it implicitly here
            if (!string.IsNullOrWhiteSpace(siteUrlNamespace))
            {
                stringBuilder.Append($@"/site/{siteUrlNamespace}");
            }

            return stringBuilder.ToString();
        }

        public static string BuildLegacySiteUrl(string baseUrl, string siteUrlNamespace)
        {
            baseUrl = baseUrl?.TrimEnd('/') ?? string.Empty;
            var stringBuilder = new StringBuilder(baseUrl);

            // NOTE: This EscapeUriString ALREADY must have happened, we CANNOT do it implicitly here
            if (!string.IsNullOrWhiteSpace(siteUrlNamespace))
            {
                stringBuilder.Append($@"/t/{siteUrlNamespace}");
            }

            return stringBuilder.ToString();
        }

        public static string BuildSiteUrl(string baseUrl, string siteUrlNamespace, string username)
        {
            var url = BuildSiteUrl(baseUrl, siteUrlNamespace);
            // A URL that is not absolute is returned without the username.
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return url;
            }

            return new UriBuilder(uri) { UserName = username }.ToString();
        }

        public static string BuildLegacySiteUrl(string baseUrl, string siteUrlNamespace, string username)
        {
            var url = BuildLegacySiteUrl(baseUrl, siteUrlNamespace);
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return url;
            }

            return new UriBuilder(uri) { UserName = username }.ToString();
        }

        public static string BuildProjectUrl(string baseUrl, string siteUrlNamespace, int projectId) => $@"{BuildSiteUrl(baseUrl, siteUrlNamespace)}/projects/{projectId}";
    }
}
