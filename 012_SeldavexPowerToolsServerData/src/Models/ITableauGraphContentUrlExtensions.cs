using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Exposes the content url part for graph-structured content, titled as such to not conflict with ITableauGraph name.
    /// see <see cref="ITableauViewGraphContentUrl"/>
    /// </summary>
    /// <summary>
    /// Builds display names for graph content, preferring Name, then ContentUrl, then a fixed
    /// fallback text.
    /// </summary>
    public static class ITableauGraphContentUrlExtensions
    {
        /// <summary>
        /// Constant that is returned if everything else failed to make the resource name
        /// </summary>
        public const string ULTIMATE_FALLBACK_TEXT = "unknown";

        /// <summary>
        /// Makes the human-presentable name of the specified resource.
        /// </summary>
        /// <param name="graphObj">The graph object that contains the requested information</param>
        public static string MakeTableauGraphNameContent(this ITableauGraphContentUrl graphObj)
        {
            // Discards the fallback flag for callers that only need the text.
            return MakeTableauGraphNameContent(graphObj, out var _);
        }

        /// <summary>
        /// Makes the human-presentable name of the specified resource.
        /// </summary>
        /// <param name="graphObj">The graph object that contains the requested information</param>
        /// <param name="isUsingFallback">An out-parameter that is true if this method was unable to identify the name and a fallback content URL was returned, or the literal ultimate fallback text if nothing could be determined.</param>
        public static string MakeTableauGraphNameContent(this ITableauGraphContentUrl graphObj, out bool isUsingFallback)
        {
            // A null graphObj is allowed; it passes two nulls down and ends in the ultimate
            // fallback.
            return MakeTableauGraphNameContent(graphObj?.Name,
                                               graphObj?.ContentUrl,
                                               graphObj is ITableauSiteGraphContentUrl,
                                               out isUsingFallback);
        }

        /// <summary>
        /// Null-checked utility method for <code cref="MakeTableauGraphNameContent(ITableauGraphContentUrl)"/>.
        /// </summary>
        /// <param name="isTableauSite">If true and <code cref="TableauSite.DefaultSiteContentUrl"/> is found, it is coerced to <code cref="TableauSite.DefaultSiteName"/>.</param>
        private static string MakeTableauGraphNameContent(string name, string contentUrl, bool isTableauSite, out bool isUsingFallback)
        {
            isUsingFallback = false;

            // Both missing: return the fixed text and flag it as a fallback.
            if (name == null && contentUrl == null)
            {
                isUsingFallback = true;
                return ULTIMATE_FALLBACK_TEXT;
            }

            // A non-null name wins, even if empty, and is not flagged as a fallback.
            if (name != null)
                return name;

            // Only sites have their default content URL replaced with the default site name,
            // because the default site's content URL is not a readable name. Non-bitwise `&`
            // evaluates both operands, which is harmless here.
            if (contentUrl == TableauSite.DefaultSiteContentUrl & isTableauSite)
            {
                contentUrl = TableauSite.DefaultSiteName;
            }

            // Returning the content URL or the substituted site name leaves the fallback flag
            // false, even though the out-parameter doc describes this as a fallback.
            if (contentUrl != null)
                return contentUrl;

            isUsingFallback = true;
            return ULTIMATE_FALLBACK_TEXT;
        }
    }
}
