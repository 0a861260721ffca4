using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    using System.Collections.Generic;
    using Physical;

    /// <summary>
    /// Maps derivation names to the prefixes shown before field captions.
    /// </summary>
    internal static class DerivationCaptioner
    {
        // Most abbreviations are the upper-cased derivation name, but some are different:
        //  - "Attribute" maps to "ATTR" not "ATTRIBUTE"
        //  - "InOut" maps to "IN/OUT" not "INOUT"
        //  - "Percentile" maps to "PCT" not "PERCENTILE"

        private static Dictionary<string, string> DerivationCaptionPrefixes =
            new Dictionary<string, string>(SeldavexConstants.CaseSensitiveStringComparer)
            {
                {"Attribute", "ATTR"},
                {"Avg", "AVG"},
                {"Count", "CNT"},
                {"CountD", "CNTD"},
                {"Day", "DAY"},
                {"Day-Trunc", "DAY"},
                {"Hour", "HOUR"},
                {"Hour-Trunc", "HOUR"},
                {"InOut", "IN/OUT"},
                {"Max", "MAX"},
                {"MDY", "MDY"},
                {"Median", "MEDIAN"},
                {"Min", "MIN"},
                {"Minute", "MINUTE"},
                {"Minute-Trunc", "MINUTE"},
                {"Month", "MONTH"},
                {"Month-Trunc", "MONTH"},
                {"MY", "MY"},
                {"Percentile", "PCT"},
                {"Quarter", "QUARTER"},
                {"Quarter-Trunc", "QUARTER"},
                {"Second", "SECOND"},
                {"Second-Trunc", "SECOND"},
                {"Stdev", "STDEV"},
                {"StdevP", "STDEVP"},
                {"Sum", "SUM"},
                {"User", "AGG"},
                {"Var", "VAR"},
                {"VarP", "VARP"},
                {"Week", "WEEK"},
                {"Week-Trunc", "WEEK"},
                {"Weekday", "WEEKDAY"},
                {"Year", "YEAR"},
                {"Year-Trunc", "YEAR"},
                {"Collect", "COLLECT"}
            };

        /// <summary>
        /// Get the caption prefix for a derivation
        /// </summary>
        /// <remarks>
        /// Returns the prefix of the first column instance that has one.
        /// </remarks>
        /// <param name="columnInstanceFfsSet">ColumnInstance ffs sets for a data source field ffs</param>
        /// <returns>
        /// Returns null if the derivation is none or not mapped
        /// </returns>
        public static string GetDerivationCaptionPrefix(IEnumerable<Physical.ColumnInstance> columnInstanceFfsSet)
        {
            // The first instance with a known prefix wins; later instances are not looked at.
            if (columnInstanceFfsSet == null) return null;

            foreach(var columnInstance in columnInstanceFfsSet)
            {
                var captionPrefix = GetDerivationCaptionPrefix(columnInstance);
                if (captionPrefix != null) return captionPrefix;
            }
            return null;
        }

        /// <summary>
        /// Get the caption prefix for a derivation
        /// </summary>
        /// <param name="columnInstance">The column instance</param>
        /// <returns>
        /// Returns null if the derivation is none or not mapped
        /// </returns>
        public static string GetDerivationCaptionPrefix(Physical.ColumnInstance columnInstance)
        {
            if(columnInstance == null) return null;

            // Values are tried in order; "None" stops the search with null, and unmapped values
            // are skipped.
            foreach(var derivation in columnInstance.Derivation.NonEmptyAttributeValues())
            {
                if(String.Equals(derivation, "None", StringComparison.Ordinal)) return null;

                string captionPrefix;
                if(DerivationCaptionPrefixes.TryGetValue(derivation, out captionPrefix))
                {
                    // Percentile carries its parameter in the prefix, for example "PCT" plus "90"
                    // gives "PCT90".
                    if(
                        String.Equals(derivation, "Percentile", StringComparison.Ordinal))
                    {
                        captionPrefix += columnInstance.AggregationParam.DefaultNonEmptyValue();
                    }
                    return captionPrefix;
                }
            }
            return null;
        }
    }
}
