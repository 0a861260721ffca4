using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Values are equal when type, optionality, boolean tokens and enum values (with their aliases) are.
    /// </summary>
    public sealed class SSValueComparer : IEqualityComparer<SSValue>
    {
        public static readonly SSValueComparer Default = new SSValueComparer();

        private SSValueComparer()
        {
        }

        public bool Equals(SSValue x, SSValue y)
        {
            if (x == null || y == null)
                return x == null && y == null;

            if (x.DataType != y.DataType || x.IsOptional != y.IsOptional)
                return false;

            if (!CulturalOpinions.CaseSensitiveStringComparer.Equals(x.BoolTrueValue, y.BoolTrueValue)
                || !CulturalOpinions.CaseSensitiveStringComparer.Equals(x.BoolFalseValue, y.BoolFalseValue))
                return false;

            if (x.EnumValues.Count != y.EnumValues.Count)
                return false;

            foreach (var pair in x.EnumValues.JoinByName(y.EnumValues))
            {
                if (pair.A == null || pair.B == null)
                    return false;
                if (!CulturalOpinions.CaseSensitiveStringComparer.Equals(pair.A.Alias ?? String.Empty, pair.B.Alias ?? String.Empty))
                    return false;
            }

            return true;
        }

        public int GetHashCode(SSValue obj)
        {
            if (obj == null)
                return 0;

            return obj.DataType.GetHashCode() ^ obj.IsOptional.GetHashCode() ^ obj.EnumValues.Count;
        }
    }
}
