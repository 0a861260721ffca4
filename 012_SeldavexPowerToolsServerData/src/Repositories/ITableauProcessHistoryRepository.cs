using System;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for performing operations on Tableau process history entities
    /// </summary>
    public interface ITableauProcessHistoryRepository : IIdentifiableRepository<TableauProcessHistory, int>
    {
        /// <summary>
        /// Deletes all tableau process history entries made against the given <see cref="serverId"/>
        /// </summary>
        /// <param name="serverId">The server ID to delete the process history for</param>
        /// <param name="cancel">The cancellation token</param>
        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel);

        /// <summary>
        /// Bulk deletes entries older than the specified date
        /// </summary>
        /// <param name="olderThan">The date that data should be older than to be considered for deletion</param>
        /// <param name="progress">The progress instance</param>
        /// <param name="commandTimeoutSeconds">The command timeout in seconds</param>
        /// <param name="cancel">The cancellation token</param>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);
    }
}
