using System;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Recognizes the boolean spellings seen in XML samples and gives the matching true/false pair.
    /// </summary>
    internal static class BooleanParser
    {
        private static readonly string[][] Pairs =
        {
            new[] { "true", "false" },
            new[] { "True", "False" },
            new[] { "TRUE", "FALSE" },
            new[] { "yes", "no" },
            new[] { "Yes", "No" },
            new[] { "YES", "NO" },
            new[] { "1", "0" }
        };

        public static bool IsBool(string value, out string trueValue, out string falseValue)
        {
            foreach (var pair in Pairs)
            {
                if (String.Equals(value, pair[0], StringComparison.Ordinal) || String.Equals(value, pair[1], StringComparison.Ordinal))
                {
                    trueValue = pair[0];
                    falseValue = pair[1];
                    return true;
                }
            }

            trueValue = null;
            falseValue = null;
            return false;
        }
    }
}
