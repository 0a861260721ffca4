using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    /// <summary>
    /// Strips query-origin tags from query text so that the same query reads the same regardless of
    /// its origin.
    /// </summary>
    public static class QueryTextSanitizer
    {
        internal static readonly Regex LOGICALQUERYTAG = new Regex(@"\ +<query-tag [\w\W]*? \/>$\s",
            RegexOptions.Multiline | RegexOptions.Compiled);
        internal static readonly Regex PHYSICALQUERYTAG = new Regex(@"\/\*\ { \""tableau-query-origins\""[\w\W]*?(?=\*)\*\/$",
            RegexOptions.Multiline | RegexOptions.Compiled);
        public static string SanitizeQuery(string query)
        {
            // Logical query-tag lines are removed first; the physical tracking comment is removed
            // from the result of that.
            return PHYSICALQUERYTAG
                .Replace(LOGICALQUERYTAG.Replace(query, ""), "");
        }
    }
}
