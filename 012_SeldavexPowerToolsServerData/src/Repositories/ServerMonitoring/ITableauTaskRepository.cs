/*
 * Repository contract for tasks keyed by Guid. It has deletes by age and by environment, a load of
 * task id to LUID map items for an environment, and an update of deleted tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITableauTaskRepository : IIdentifiableRepository<TableauTask, Guid> {
        /// <summary>
        /// Returns an int count, reports progress, and takes a command timeout in seconds.
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds, CancellationToken cancel);
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);

        /// <summary>
        /// Receives a list of TableauTaskIdToLuidMapItem values for one environment.
        /// </summary>
        Task LoadTableauTaskLuidMapAsync(int environmentId,
            IList<TableauTaskIdToLuidMapItem> items,
            CancellationToken cancel);

        Task UpdateDeletedTasksAsync(System.Collections.Immutable.ImmutableArray<Guid> toImmutableArray, int serverEnvironmentId, CancellationToken cancellationToken);
    }
}
