/*
 * Repository contract for request view records keyed by long. It offers a bulk upsert, two update
 * operations that take only a cancellation token, and deletes by cutoff date or by environment.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITempRequestViewRepository : IIdentifiableRepository<TempRequestView, long> {
        Task UpsertAsync(IEnumerable<TempRequestViewUpsert> tempRequestViews, CancellationToken cancel);

        Task UpdateTableauViewIdsAsync(CancellationToken cancel);

        Task UpdateAllGatewayRequestsAsync(CancellationToken cancel);
        /// <summary>
        /// Returns an int count, and unlike similar deletes elsewhere it takes no progress reporter
        /// or command timeout.
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(System.DateTime olderThan, CancellationToken cancellationToken);
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);
    }
}
