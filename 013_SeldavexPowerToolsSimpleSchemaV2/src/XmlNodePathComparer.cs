using System;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Matches node paths against patterns: "*" stands for any one step (or part of a step),
    /// "//" for any number of intermediate steps. Paths and patterns are normalized to a leading
    /// slash and no trailing slash; matching is case sensitive.
    /// </summary>
    public static class XmlNodePathComparer
    {
        private static readonly ConcurrentDictionary<string, Regex> _patterns = new ConcurrentDictionary<string, Regex>(CulturalOpinions.CaseSensitiveStringComparer);

        public static bool MatchesPattern(string path, string pattern)
        {
            if (path == null || pattern == null)
                return false;

            var regex = _patterns.GetOrAdd(Normalize(pattern), p =>
            {
                var expression = Regex.Escape(p)
                    .Replace(@"\*", "[^/]*", StringComparison.Ordinal)
                    .Replace("//", "/(?:[^/]+/)*", StringComparison.Ordinal);
                return new Regex("^" + expression + "$", RegexOptions.CultureInvariant);
            });

            return regex.IsMatch(Normalize(path));
        }

        private static string Normalize(string path)
        {
            path = path.Trim().TrimEnd('/');
            if (!path.StartsWith("/", StringComparison.Ordinal))
                path = "/" + path;
            return path;
        }
    }
}
