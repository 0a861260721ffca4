using System;
using System.IO;
using System.Linq;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Parses the server's content URLs: <c>[/t/&lt;site&gt;]/views/&lt;workbook&gt;/&lt;view&gt;</c> and
    /// <c>/vizql[/t/&lt;site&gt;]/w/&lt;workbook&gt;/v/&lt;view&gt;</c>, also after a <c>#/</c> fragment.
    /// </summary>
    public class TableauServerUrlParser : ITableauServerUrlParser
    {
        private static readonly string[] STATIC_RESOURCE_EXTENSIONS =
        {
            ".js", ".css", ".map", ".png", ".gif", ".jpg", ".jpeg", ".svg", ".ico", ".woff", ".woff2", ".ttf", ".eot",
        };

        public TableauServerRequestInfo ParseRequestInfo(string url)
        {
            var segments = GetPathSegments(url);
            var index = 0;
            if (index < segments.Length && segments[index] == "vizql")
            {
                index++;
            }

            var site = string.Empty;
            if (index + 1 < segments.Length && (segments[index] == "t" || segments[index] == "site"))
            {
                site = segments[index + 1];
                index += 2;
            }

            string workbook = null;
            string view = null;
            if (index + 1 < segments.Length && segments[index] == "views")
            {
                workbook = segments[index + 1];
                view = index + 2 < segments.Length ? segments[index + 2] : null;
            }
            else if (index + 1 < segments.Length && segments[index] == "w")
            {
                workbook = segments[index + 1];
                view = index + 3 < segments.Length && segments[index + 2] == "v" ? segments[index + 3] : null;
            }

            return new TableauServerRequestInfo(site, workbook, view);
        }

        public bool ShouldIgnoreUrl(string url)
        {
            var segments = GetPathSegments(url);
            if (segments.Length == 0)
            {
                return false;
            }

            var extension = Path.GetExtension(segments[segments.Length - 1]);
            return STATIC_RESOURCE_EXTENSIONS.Contains(extension, StringComparer.OrdinalIgnoreCase);
        }

        private static string[] GetPathSegments(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return Array.Empty<string>();
            }

            // An absolute URL keeps only its path; a client-side route after "#" counts as the path.
            var path = Uri.TryCreate(url, UriKind.Absolute, out var uri) && !string.IsNullOrEmpty(uri.Host)
                ? uri.PathAndQuery + uri.Fragment
                : url;
            var hash = path.IndexOf('#');
            if (hash >= 0)
            {
                path = path.Substring(hash + 1);
            }

            var query = path.IndexOf('?');
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }

            return path.Split('/', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
        }
    }
}
