using System;
using System.Collections;
using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Compares node names (local names and namespace URIs) ordinally; null and empty are the same
    /// name. Nodes are equal when both their namespace URI and local name are.
    /// </summary>
    public sealed class NodeNameComparer : IEqualityComparer<string>, IComparer<string>, IEqualityComparer<ISimpleSchemaNode>, IComparer<ISimpleSchemaNode>
    {
        public static readonly NodeNameComparer Default = new NodeNameComparer();

        private NodeNameComparer()
        {
        }

        public bool Equals(string x, string y)
        {
            return String.Equals(x ?? String.Empty, y ?? String.Empty, StringComparison.Ordinal);
        }

        public int GetHashCode(string obj)
        {
            return StringComparer.Ordinal.GetHashCode(obj ?? String.Empty);
        }

        public int Compare(string x, string y)
        {
            return String.CompareOrdinal(x ?? String.Empty, y ?? String.Empty);
        }

        public bool Equals(ISimpleSchemaNode x, ISimpleSchemaNode y)
        {
            if (x == null || y == null)
                return x == null && y == null;

            return Equals(x.LocalName, y.LocalName) && Equals(x.NamespaceUri, y.NamespaceUri);
        }

        public int GetHashCode(ISimpleSchemaNode obj)
        {
            if (obj == null)
                return 0;

            return GetHashCode(obj.LocalName) ^ GetHashCode(obj.NamespaceUri);
        }

        /// <summary>
        /// Orders by namespace URI, then local name; null nodes come first.
        /// </summary>
        public int Compare(ISimpleSchemaNode x, ISimpleSchemaNode y)
        {
            if (x == null || y == null)
                return x == null ? (y == null ? 0 : -1) : 1;

            int result = Compare(x.NamespaceUri, y.NamespaceUri);
            if (result != 0)
                return result;

            return Compare(x.LocalName, y.LocalName);
        }
    }
}
