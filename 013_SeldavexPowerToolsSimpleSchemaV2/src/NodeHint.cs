using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// A hint for the node at one path: an alias, a forced optionality or data type, and aliases
    /// for enum values.
    /// </summary>
    public class NodeHint
    {
        public string Path { get; set; }

        public string Alias { get; set; }

        public bool? IsOptional { get; set; }

        public SSDataType? DataType { get; set; }

        /// <summary>
        /// Enum value to alias.
        /// </summary>
        public IDictionary<string, string> EnumAliases { get; } = new Dictionary<string, string>(CulturalOpinions.CaseSensitiveStringComparer);
    }
}
