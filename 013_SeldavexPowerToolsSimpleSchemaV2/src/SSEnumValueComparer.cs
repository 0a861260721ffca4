using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Enum values are identified by their value alone (case sensitive), so an alias can change
    /// while the value sits in a set.
    /// </summary>
    public sealed class SSEnumValueComparer : IEqualityComparer<SSEnumValue>, IComparer<SSEnumValue>
    {
        public static readonly SSEnumValueComparer Default = new SSEnumValueComparer();

        private SSEnumValueComparer()
        {
        }

        public bool Equals(SSEnumValue x, SSEnumValue y)
        {
            if (x == null || y == null)
                return x == null && y == null;

            return CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Value, y.Value);
        }

        public int GetHashCode(SSEnumValue obj)
        {
            return obj?.Value == null ? 0 : CulturalOpinions.CaseSensitiveStringComparer.GetHashCode(obj.Value);
        }

        public int Compare(SSEnumValue x, SSEnumValue y)
        {
            return CulturalOpinions.CaseSensitiveStringComparer.Compare(x?.Value, y?.Value);
        }
    }
}
