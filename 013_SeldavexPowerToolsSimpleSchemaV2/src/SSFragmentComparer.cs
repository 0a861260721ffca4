using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Fragments are equal when their names and bodies are.
    /// </summary>
    public sealed class SSFragmentComparer : IEqualityComparer<SSFragment>
    {
        public static readonly SSFragmentComparer Default = new SSFragmentComparer();

        private SSFragmentComparer()
        {
        }

        public bool Equals(SSFragment x, SSFragment y)
        {
            if (x == null || y == null)
                return x == null && y == null;

            return CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Name, y.Name)
                && SSElementComparer.ContentEquals(x, y);
        }

        public int GetHashCode(SSFragment obj)
        {
            if (obj?.Name == null)
                return 0;

            return CulturalOpinions.CaseSensitiveStringComparer.GetHashCode(obj.Name) ^ obj.Elements.Count ^ (obj.Attributes.Count << 8);
        }
    }
}
