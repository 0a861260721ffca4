using System;
using System.Globalization;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// The culture and string comparers the SDK uses for XML text and names.
    /// </summary>
    internal static class CulturalOpinions
    {
        /// <summary>
        /// XML numbers and booleans are culture invariant.
        /// </summary>
        public static readonly CultureInfo XmlCulture = CultureInfo.InvariantCulture;

        public static readonly StringComparer CaseSensitiveStringComparer = StringComparer.Ordinal;

        public static readonly StringComparer CaseInsensitiveStringComparer = StringComparer.OrdinalIgnoreCase;
    }
}
