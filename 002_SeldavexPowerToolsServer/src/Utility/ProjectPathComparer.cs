/*
 * Equality comparer for ProjectPath that accepts nulls. It is used through the shared Default
 * instance, because the constructor is private. A null-or-empty extension check is also provided.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Seldavex.PowerTools.Server.Utility
{
    public class ProjectPathComparer : IEqualityComparer<ProjectPath>
    {
        public static ProjectPathComparer Default { get; } = new ProjectPathComparer();
        private ProjectPathComparer()
        {
        }

        /// <summary>
        /// Two nulls are equal. Otherwise ProjectPath.Equals compares EncodedPath ordinally and
        /// ignores case, so "A/b" equals "a/B".
        /// </summary>
        public bool Equals(ProjectPath? x, ProjectPath? y)
        {
            if (x is null && y is null)
            {
                return true;
            }

            if (x is null || y is null)
            {
                return false;
            }

            return x.Equals(y);
        }

        /// <summary>
        /// Null hashes to 0, which matches the null handling in Equals.
        /// </summary>
        public int GetHashCode(ProjectPath obj)
        {
            if (obj is null)
            {
                return 0;
            }
            return obj.GetHashCode();
        }
    }
    
    public static class ProjectPathExtensions
    {
        /// <summary>
        /// A path built from null or whitespace text counts as empty, because the ProjectPath
        /// constructor sets IsEmpty for it.
        /// </summary>
        public static bool IsNullOrEmpty(this ProjectPath? path) => path == null || path.IsEmpty;
    }
}
