/*
 * Compares two schemas by structure: roots must be equal under SSElementComparer, and fragments
 * are paired by name with SimpleSchemaJoiner, with every pair equal under SSFragmentComparer. Use
 * Default, since the constructor is private.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public class SimpleSchemaComparer : IEqualityComparer<ISimpleSchema>
    {
        public static readonly SimpleSchemaComparer Default = new SimpleSchemaComparer();

        private SimpleSchemaComparer()
        { }

        public bool Equals(ISimpleSchema x, ISimpleSchema y)
        {
            if (x is null && y is null)
                return true;
            if (x is null || y is null)
                return false;
            return SSElementComparer.Default.Equals(x.Root, y.Root)
                && FragmentsEqual(x.Fragments, y.Fragments);
        }

        public int GetHashCode(ISimpleSchema obj)
        {
            // Fragments add only whether the collection exists, so schemas that differ only in
            // fragment contents share a hash, and Equals still tells them apart.
            return (obj.Root is not null ? SSElementComparer.Default.GetHashCode(obj.Root) : 0)
                ^ (obj.Fragments is not null ? 1 : 0);
        }

        private bool FragmentsEqual(ICollection<SSFragment> x, ICollection<SSFragment> y)
        {
            if (x is null && y is null)
                return true;
            if (x is null || y is null)
                return false;

            foreach (var pair in SimpleSchemaJoiner.JoinByName(x, y))
            {
                if (!SSFragmentComparer.Default.Equals(pair.A, pair.B))
                    return false;
            }
            return true;
        }
    }
}
