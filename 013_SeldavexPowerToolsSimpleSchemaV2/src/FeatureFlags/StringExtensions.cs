/*
 * Returns the segment after the first "..." delimiter for local names starting with "_.fcp.", and
 * returns any other name unchanged.
 */
using System;

namespace Seldavex.PowerTools.SimpleSchemaV2.FeatureFlags
{
    public static class StringExtensions
    {
        private const string FFS_PREFIX = "_.fcp.";
        private const string FFS_NAME_DELIMITER = "...";

        public static string CleanFeatureFlaggedName(this string localName)
        {
            string newLocalName = localName;

            if (newLocalName.StartsWith(FFS_PREFIX, StringComparison.Ordinal))
            {
                string[] nameParts = newLocalName.Split(new string[] {FFS_NAME_DELIMITER}, StringSplitOptions.RemoveEmptyEntries);
                // For "_.fcp.Flag...Name" the split gives "_.fcp.Flag" and "Name", so the result
                // is "Name"; with no delimiter there is only one part and the name is kept.
                if (nameParts.Length > 1)
                {
                    // second part is the real local name of the element
                    newLocalName = nameParts[1];
                }
            }

            return newLocalName;
        }
    }
}
