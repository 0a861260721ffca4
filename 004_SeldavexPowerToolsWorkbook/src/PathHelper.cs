/*
 * Path helpers that treat both the platform separator and the alternate separator as directory
 * separators.
 */
using System;
using System.IO;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
    internal static class PathHelper
    {
        static internal char[] DirectorySeparators =
                new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }

            ;

        /// <summary>
        /// Drops exactly one trailing separator, so "a/b/" becomes "a/b". Null and empty paths are
        /// returned as is.
        /// </summary>
        public static string TrimEndingDirectorySeparator(string path)
        {
            if (path == null || path.Length == 0)
                return path;

            // A separator before the last character leaves the path untrimmed
            if (path.Length >= 2)
            {
                var lastTwo = path[path.Length - 2];
                // For example, "a//" is returned unchanged rather than trimmed to "a/".
                if (DirectorySeparators.Contains(lastTwo)) return path;
            }

            // Trim single

            var lastOne = path[path.Length - 1];
            if (DirectorySeparators.Contains(lastOne))
                return path.Substring(0, path.Length - 1);

            // Return untrimmed
            return path;
        }

        /// <summary>
        /// A base name is a non-empty, unrooted name with no separators. "book.twb" qualifies, but
        /// "dir/book.twb", null and "" do not.
        /// </summary>
        public static bool IsBaseName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            // A rooted path is never a base name
            if (Path.IsPathRooted(name))
                return false;

            foreach (var tc in name)
            {
                if (DirectorySeparators.Contains(tc))
                    return false;
            }

            return true;
        }
    }

}
