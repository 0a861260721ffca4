/*
 * Repository contract for protocol construct records keyed by int. It has a lookup by collections
 * of process and protocol ids on one server, and deletes by cutoff date or by server.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITempProtocolConstructRepository : IIdentifiableRepository<TempProtocolConstruct, int> {
        /// <summary>
        /// processIds is a collection of nullable longs, matching the nullable process id that
        /// ITempBeginQueryRepository.FindMatchAsync takes.
        /// </summary>
        Task<List<TempProtocolConstruct>> GetWhereIdentifiersInAsync(ICollection<long?> processIds, ICollection<string> protocolIds,
            int serverId, CancellationToken cancel);

        Task<int> BulkDeleteOlderThan(DateTime olderThan, CancellationToken cancellationToken);
        Task<int> BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken);
    }
}
