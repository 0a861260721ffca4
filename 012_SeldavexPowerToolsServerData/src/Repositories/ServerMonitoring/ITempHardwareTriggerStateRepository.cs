/*
 * Repository contract for hardware trigger state records keyed by int. It has deletes by age and
 * by server, and a lookup by a set of HardwareTriggerStateKey values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITempHardwareTriggerStateRepository : IIdentifiableRepository<TempHardwareTriggerState, int> {
        /// <summary>
        /// Returns an int count, reports progress, and takes a command timeout in seconds.
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds, CancellationToken cancel);

        Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel);

        /// <summary>
        /// Returns a List. orderBy is optional and defaults to null, and eagerLoading functions
        /// reshape the IQueryable of states.
        /// </summary>
        Task<List<TempHardwareTriggerState>> GetByKeysAsync(IEnumerable<HardwareTriggerStateKey> keys,
            ISorter<TempHardwareTriggerState> orderBy = null,
            params global::System.Func<IQueryable<TempHardwareTriggerState>, IQueryable<TempHardwareTriggerState>>[] eagerLoading);
    }
}
