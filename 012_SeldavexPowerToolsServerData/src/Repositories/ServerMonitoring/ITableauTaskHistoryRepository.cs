/*
 * Repository contract for task history records keyed by Guid. It offers a retention delete, an
 * upsert, and two grouped lookups.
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
    public interface ITableauTaskHistoryRepository : IIdentifiableRepository<TableauTaskHistory, Guid> {
        /// <summary>
        /// Returns an int count, reports progress, and takes a command timeout in seconds.
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds,
            CancellationToken cancel);

        /// <summary>
        /// Returns a dictionary from task Guid to a list of history records, and eagerLoading
        /// functions reshape the IQueryable of history.
        /// </summary>
        Task<Dictionary<Guid, List<TableauTaskHistory>>> GetChronologicalByTaskIdAsync(IEnumerable<Guid> taskIds, 
            CancellationToken cancel, params Func<IQueryable<TableauTaskHistory>, IQueryable<TableauTaskHistory>>[] eagerLoading);
        Task<TableauTaskHistory[]> UpsertAsync(IEnumerable<TableauTaskHistoryUpsertRecord> upsertRecords,
            CancellationToken cancel);
        /// <summary>
        /// Returns a dictionary from TableauContentId to lists of TableauScheduleEffectiveDetails,
        /// taking a startingAt DateTime.
        /// </summary>
        Task<Dictionary<TableauContentId, List<TableauScheduleEffectiveDetails>>> GetHistoryByContentAsync(IEnumerable<TableauContentId> contentIds, DateTime startingAt,
            CancellationToken cancel);
    }
}
