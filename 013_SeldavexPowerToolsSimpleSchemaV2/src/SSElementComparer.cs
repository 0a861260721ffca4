using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Deep equality of elements: names, alias, flags, fragment name, order, value, attributes and
    /// child elements (paired by name, in any order).
    /// </summary>
    public sealed class SSElementComparer : IEqualityComparer<SSElement>
    {
        public static readonly SSElementComparer Default = new SSElementComparer();

        private SSElementComparer()
        {
        }

        public bool Equals(SSElement x, SSElement y)
        {
            if (x == null || y == null)
                return x == null && y == null;

            return NodeNameComparer.Default.Equals(x.LocalName, y.LocalName)
                && NodeNameComparer.Default.Equals(x.NamespaceUri, y.NamespaceUri)
                && CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Alias, y.Alias)
                && CulturalOpinions.CaseSensitiveStringComparer.Equals(x.FragmentName ?? String.Empty, y.FragmentName ?? String.Empty)
                && x.IsOptional == y.IsOptional
                && x.IsMultiple == y.IsMultiple
                && x.Order == y.Order
                && CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Path, y.Path)
                && ContentEquals(x, y);
        }

        /// <summary>
        /// Compares what elements and fragments share: value, any-node flags, attributes and child elements.
        /// </summary>
        internal static bool ContentEquals(ISimpleSchemaElement x, ISimpleSchemaElement y)
        {
            if (x.AnyElements != y.AnyElements || x.AnyAttributes != y.AnyAttributes)
                return false;

            if (!SSValueComparer.Default.Equals(x.Value, y.Value))
                return false;

            foreach (var pair in x.Attributes.JoinByName(y.Attributes))
            {
                if (!SSAttributeComparer.Default.Equals(pair.A, pair.B))
                    return false;
            }

            foreach (var pair in x.Elements.JoinByName(y.Elements))
            {
                if (!Default.Equals(pair.A, pair.B))
                    return false;
            }

            return true;
        }

        public int GetHashCode(SSElement obj)
        {
            if (obj == null)
                return 0;

            return NodeNameComparer.Default.GetHashCode((ISimpleSchemaNode)obj) ^ obj.IsOptional.GetHashCode() ^ (obj.IsMultiple ? 2 : 0) ^ obj.Elements.Count ^ (obj.Attributes.Count << 8);
        }
    }
}
