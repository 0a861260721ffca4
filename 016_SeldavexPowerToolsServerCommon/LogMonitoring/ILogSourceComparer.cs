using System;
using System.Collections.Generic;
using System.IO;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    /// <summary>
    /// Log sources are equal when they have the same generator, file and process index. File names compare as the file
    /// system does (case-insensitively on Windows).
    /// </summary>
    public sealed class ILogSourceComparer : IEqualityComparer<ILogSource>
    {
        public static readonly ILogSourceComparer Instance = new ILogSourceComparer();

        private static readonly StringComparer FILE_NAME_COMPARER = OperatingSystem.IsWindows() ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

        private ILogSourceComparer()
        {
        }

        public bool Equals(ILogSource x, ILogSource y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x is null || y is null)
            {
                return false;
            }
            return x.Generator == y.Generator
                && x.TableauProcessIndex == y.TableauProcessIndex
                && FILE_NAME_COMPARER.Equals(Normalize(x.FileName), Normalize(y.FileName));
        }

        public int GetHashCode(ILogSource obj)
        {
            if (obj is null)
            {
                return 0;
            }
            var fileName = Normalize(obj.FileName);
            return HashCode.Combine(obj.Generator, obj.TableauProcessIndex, fileName == null ? 0 : FILE_NAME_COMPARER.GetHashCode(fileName));
        }

        private static string Normalize(string fileName) => fileName == null ? null : Path.GetFullPath(fileName);
    }
}
