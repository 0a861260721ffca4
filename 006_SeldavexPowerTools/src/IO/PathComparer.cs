using System;
using System.Collections.Generic;
using System.IO;

namespace Seldavex.PowerTools.IO
{
    /// <summary>
    /// Compares file paths the way the file system names them: both separators ('/' and '\') are the
    /// same, one trailing separator is ignored, and letters compare without regard to case.
    /// </summary>
    public sealed class PathComparer : IEqualityComparer<string>
    {
        public static readonly PathComparer Default = new PathComparer();

        private static readonly char[] DirectorySeparators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, '\\', '/' };

        public bool Equals(string x, string y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;

            return string.Equals(Normalize(x), Normalize(y), StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(string obj)
        {
            return obj == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Normalize(obj));
        }

        private static string Normalize(string path)
        {
            var normalized = path.Replace('\\', '/');
            if (Path.DirectorySeparatorChar != '\\' && Path.DirectorySeparatorChar != '/')
            {
                normalized = normalized.Replace(Path.DirectorySeparatorChar, '/');
            }

            // One trailing separator does not change which directory is meant ("a/" is "a").
            if (normalized.Length > 1 && normalized[normalized.Length - 1] == '/' && normalized[normalized.Length - 2] != '/')
            {
                normalized = normalized.Substring(0, normalized.Length - 1);
            }

            return normalized;
        }
    }
}
