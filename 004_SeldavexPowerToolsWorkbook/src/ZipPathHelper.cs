/*
 * All three functions scan from the end of the path and treat the platform's directory, alternate
 * directory and volume separator characters as boundaries, so the set of separators depends on the
 * platform. Null input gives null.
 */
using System;
using System.IO;
using System.Linq;
using Ionic.Zip;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Gets file names and extensions from ZIP entry paths by scanning for separator characters,
    /// without going through System.IO.Path file name handling.
    /// </summary>
    internal static class ZipPathHelper
    {
        internal static string GetFileName(string path)
        {
            if (path == null) return null;

            var length = path.Length;
            for (var i = length; --i >= 0;)
            {
                char ch = path[i];
                // For example, a/b/c.txt gives c.txt, and a path ending in a separator gives an
                // empty string.
                if (ch == Path.DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar || ch == Path.VolumeSeparatorChar)
                    return path.Substring(i + 1, length - i - 1);
            }

            return path;
        }

        internal static string GetFileNameExtension(string path)
        {
            if (path == null) return null;

            var length = path.Length;
            for (int i = length; --i >= 0;)
            {
                var ch = path[i];
                if (ch == '.')
                {
                    // A trailing dot gives an empty extension; otherwise the dot is included, so
                    // a/b.tar.gz gives .gz. A separator met before any dot, as in dir.x/file, also
                    // gives an empty extension.
                    if (i != length - 1)
                        return path.Substring(i, length - i);
                    else
                        return string.Empty;
                }
                if (ch == Path.DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar || ch == Path.VolumeSeparatorChar)
                    return string.Empty;
            }

            return string.Empty;
        }

        internal static string GetFileNameWithoutExtension(string path)
        {
            path = GetFileName(path);
            if (path == null) return null;

            // The last dot ends the base name, so b.tar.gz gives b.tar and .hidden gives an empty
            // string.
            var length = path.LastIndexOf('.');
            if (length == -1)
                return path;

            return path.Substring(0, length);
        }
    }
}
