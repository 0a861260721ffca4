using System;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository that supports sorting, paging, and sync operations on
    /// Gateway Request Session Level Journal
    /// </summary>
    public interface IGatewayRequestSessionLevelJournalRepository: IIdentifiableRepository<GatewayRequestSessionLevelJournal, long>
    {
        /// <summary>
        /// Aggregates all batched journal entries to aggregate summary
        /// table and then deletes those performed entries
        /// </summary>
        /// <param name="timeout">The maximum time to wait for the operation
        /// to complete on the database. This is important as the job
        /// is performed asynchronously and has to be tightly controlled</param>
        /// <param name="cancel">The cancel.</param>
        Task AggregateAndDeleteProcessedEntriesAsync(TimeSpan timeout, CancellationToken cancel);

        /// <summary>
        /// Deletes entries older than the specified <see cref="olderThan"/>
        /// that meet the specified criteria
        /// </summary>
        Task DeleteEntriesOlderThanAsync(DateTime olderThan, TimeSpan timeout, CancellationToken cancel);
    }
}
