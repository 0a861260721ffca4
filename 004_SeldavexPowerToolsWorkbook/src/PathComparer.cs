/*
 * Compares file system paths by their segments, ignoring case, treating '/' and '\' alike, and
 * ignoring one trailing separator. Thus "C:\Dir\" equals "c:/dir". GetHashCode drops all
 * separators, so paths that compare equal also hash alike.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class PathComparer : IEqualityComparer<string>, IEqualityComparer<FileSystemInfo>
    {
        public static readonly PathComparer Default = new PathComparer();

        public bool Equals(FileSystemInfo x, FileSystemInfo y)
        {
            if (ReferenceEquals(x, null) && ReferenceEquals(y, null)) return true;
            // Two nulls are equal, and a null never equals a non-null value.
            if (ReferenceEquals(x, null) && !ReferenceEquals(y, null)) return false;
            if (ReferenceEquals(y, null) && !ReferenceEquals(x, null)) return false;
            var xPath = x.FullName;
            var yPath = y.FullName;
            // Resolves to the string overload below, so FullName values are compared by the same
            // segment rules.
            return Equals(xPath, yPath);
        }

        public int GetHashCode(FileSystemInfo obj)
        {
            return GetHashCode(obj.FullName);
        }

        public bool Equals(string x, string y)
        {
            if (ReferenceEquals(x, null) && ReferenceEquals(y, null)) return true;
            if (ReferenceEquals(x, null) && !ReferenceEquals(y, null)) return false;
            if (ReferenceEquals(y, null) && !ReferenceEquals(x, null)) return false;

            x = PathHelper.TrimEndingDirectorySeparator(x);
            y = PathHelper.TrimEndingDirectorySeparator(y);

            // Lengths are compared after trimming. This is a cheap early exit, since equal paths
            // keep the same length even with mixed separator styles.
            if (x.Length != y.Length)
                return false;

            // Splitting on both separators lets "a/b" and "a\b" produce the same ["a","b"]
            // segments.
            var xParts = x.Split(PathHelper.DirectorySeparators);
            var yParts = y.Split(PathHelper.DirectorySeparators);

            if (xParts.Length != yParts.Length)
                return false;

            for (int i = 0; i < xParts.Length; i++)
            {
                if (!string.Equals(xParts[i], yParts[i], StringComparison.OrdinalIgnoreCase))
                    return false;
            }

            return true;
        }

        public int GetHashCode(string obj)
        {
            // Removing every separator makes "C:\Dir\" and "c:/dir" both hash as "C:Dir" under an
            // ordinal, case-insensitive hash. This is consistent with Equals, though paths that
            // differ only in separator positions will also collide.
            var path = obj;

            // Cheesy and slow. But, we're doing this for *all* 'path' based hashing, so... may need to optimize, later. Or ignore
            if (obj?.IndexOfAny(new[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar }) > -1)
            {
                var sb = new System.Text.StringBuilder();
                foreach (var c in (string)obj)
                {
                    if (c != Path.AltDirectorySeparatorChar && c != Path.DirectorySeparatorChar)
                        sb.Append(c);
                }

                path = sb.ToString();
            }

            return StringComparer.OrdinalIgnoreCase.GetHashCode(path);
        }
    }
}
