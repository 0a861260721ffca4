/*
 * Repository contract for schedule history records keyed by Guid. It offers a retention delete, an
 * upsert, and a lookup that groups records by schedule.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITableauScheduleHistoryRepository : IIdentifiableRepository<TableauScheduleHistory, Guid> {
        /// <summary>
        /// Returns an int count, reports progress, and takes a command timeout in seconds.
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandtimeoutseconds,
            CancellationToken cancel);
        /// <summary>
        /// Returns a dictionary from schedule Guid to a list of history records.
        /// </summary>
        Task<Dictionary<Guid, List<TableauScheduleHistory>>> GetChronologicalByScheduleIdAsync(IEnumerable<Guid> scheduleIds, CancellationToken cancel);
        Task<TableauScheduleHistory[]> UpsertAsync(IEnumerable<TableauScheduleHistoryUpsertRecord> upsertRecords,
            CancellationToken cancel);
    }
}
