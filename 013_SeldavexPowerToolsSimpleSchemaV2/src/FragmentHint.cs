using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Asks for the elements at the given path patterns to share one fragment of the given name.
    /// </summary>
    public class FragmentHint
    {
        public string Name { get; set; }

        public ISet<string> Paths { get; } = new HashSet<string>(CulturalOpinions.CaseSensitiveStringComparer);
    }
}
