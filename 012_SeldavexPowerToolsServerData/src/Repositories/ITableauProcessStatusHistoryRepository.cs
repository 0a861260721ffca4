using System.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for performing operations on Tableau process status history entities
    /// </summary>
    public interface ITableauProcessStatusHistoryRepository :
        IIdentifiableRepository<TableauProcessStatusHistory, Guid>
    {
        /// <summary>
        /// Retrieves all tableau process status history entries for all processes
        /// belonging to the given server environment.
        /// </summary>
        /// <param name="serverEnvironmentId">The server environment ID.</param>
        /// <param name="eagerLoading">The eager loading.</param>
        Task<IList<TableauProcessStatusHistory>> GetByEnvironmentAsync(
            int serverEnvironmentId,
            params Func<IQueryable<TableauProcessStatusHistory>, IQueryable<TableauProcessStatusHistory>>[] eagerLoading);

        /// <summary>
        /// Inserts a process status history into the database
        /// </summary>
        /// <param name="tableauProcessStatusHistories">The process status history to insert</param>
        /// <param name="cancel">The cancellation token</param>
        Task<System.Collections.Immutable.IImmutableList<TableauProcessStatusHistory>> InsertAsync(
            IEnumerable<TableauProcessStatusHistory> tableauProcessStatusHistories,
            CancellationToken cancel);

        /// <summary>
        /// Returns list of process status history with same state change start time as process with PreviousState Down
        /// </summary>
        /// <param name="stillDownProcesses">The processes that are still down.</param>
        /// <param name="eagerLoading">The eager loading.</param>
        List<Guid> GetMatchingStateChangeByProcess(
            List<TableauProcessCurrentStatus> stillDownProcesses,
            params Func<IQueryable<TableauProcessStatusHistory>, IQueryable<TableauProcessStatusHistory>>[] eagerLoading);

        /// <summary>
        /// Bulk deletes entries older than the specified date
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);

        /// <summary>
        /// Deletes all tableau process status history entries made against the given <see cref="serverId"/>
        /// </summary>
        /// <param name="serverId">The server ID to delete the process status history for</param>
        /// <param name="cancel">The cancellation token</param>
        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel);

        /// <summary>
        /// Returns matching state change in Process history
        /// </summary>
        /// <param name="recentChange">Recent change to find match for</param>
        /// <param name="eagerLoading">The eager loading.</param>
        TableauProcessStatusHistory GetMatchingGroupChangeByProcess(TableauProcessStatusHistory recentChange,
            params Func<IQueryable<TableauProcessStatusHistory>, IQueryable<TableauProcessStatusHistory>>[] eagerLoading);
    }
}
