using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Background job types that belong together.
    /// </summary>
    public static class TableauBackgroundJobTypeGroups
    {
        /// <summary>The extract refresh jobs: full and incremental.</summary>
        public static IReadOnlyList<TableauBackgroundJobType> RefreshExtract { get; } = new[]
        {
            TableauBackgroundJobType.ExtractRefresh,
            TableauBackgroundJobType.SubscriptionExtractRefresh,
        };
    }
}
