using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Versioning
{
    /// <summary>
    /// Reads build numbers such as "20231.23.0310.1044" out of source-build values.
    /// </summary>
    public static class TableauBuildVersionParser
    {
        private static readonly Regex BuildNumberPattern = new Regex(@"^\d{4,5}(\.\d{1,4}){3}$", RegexOptions.Compiled);

        private static readonly Regex SourceBuildPattern = new Regex(@"\(([^)]*)\)", RegexOptions.Compiled);

        /// <summary>
        /// "2023.1.0 (20231.23.0310.1044)" gives "20231.23.0310.1044"; text with no parentheses is
        /// returned trimmed; null or blank text gives null.
        /// </summary>
        public static string FromSourceBuildVersionString(string sourceBuild)
        {
            if (string.IsNullOrWhiteSpace(sourceBuild))
            {
                return null;
            }

            var match = SourceBuildPattern.Match(sourceBuild);
            return (match.Success ? match.Groups[1].Value : sourceBuild).Trim();
        }

        /// <summary>
        /// True for a four-part build number that starts with a release code.
        /// </summary>
        public static bool IsValid(string buildVersion)
        {
            return buildVersion != null && BuildNumberPattern.IsMatch(buildVersion);
        }
    }
}
