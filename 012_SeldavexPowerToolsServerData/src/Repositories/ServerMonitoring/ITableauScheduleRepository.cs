/*
 * Repository contract for schedules keyed by Guid. It adds a bulk delete for one environment and
 * an update that takes a sequence of schedule Guids together with an environment id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITableauScheduleRepository : IIdentifiableRepository<TableauSchedule, Guid> {
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);

        Task UpdateDeletedSchedulesAsync(IEnumerable<Guid> schedulesUpdated, int environmentId, CancellationToken cancellationToken);
    }
}
