using System;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for extract refresh summaries keyed by Guid; the summary table is derived data
    /// that RebuildSummaryTable regenerates as a whole.
    /// </summary>
    public interface IExtractRefreshSummaryRepository : IIdentifiableRepository<ExtractRefreshSummary, Guid>
    {
        /// <summary>
        /// Rebuilds the extract refresh summary table. This is an expensive
        /// operation so a generous `timeoutSeconds` should be specified.
        /// </summary>
        /// <param name="timeoutSeconds">The timeout seconds.</param>
        Task RebuildSummaryTable(int timeoutSeconds);
    }
}
