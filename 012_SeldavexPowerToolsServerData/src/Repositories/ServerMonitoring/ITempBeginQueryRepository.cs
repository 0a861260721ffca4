/*
 * Repository contract for begin-query records keyed by long. It has a single-record match lookup
 * and deletes by server or by age.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITempBeginQueryRepository : IIdentifiableRepository<TempBeginQuery, long> {
        /// <summary>
        /// Matches on server id, nullable process id, protocol id, query hash and timestamp, and
        /// returns one TempBeginQuery.
        /// </summary>
        Task<TempBeginQuery> FindMatchAsync(int serverId, long? processId, string protocolId, 
            long queryHash, DateTime timestampUtc,
            CancellationToken cancel);

        Task<int> BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel);

        /// <summary>
        /// Takes a TimeSpan age rather than a cutoff DateTime. It returns a Task of int even though
        /// the name has no Async suffix.
        /// </summary>
        Task<int> BulkDeleteOlderThan(TimeSpan age, CancellationToken cancellationToken);
    }
}
