using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository that supports sorting, paging, and sync operations on
    /// Gateway Request Journal
    /// </summary>
    public interface IGatewayRequestViewLevelJournalRepository: IIdentifiableRepository<GatewayRequestViewLevelJournal, long>
    {
        /// <summary>
        /// Retrieves the next N log entries pages with an index above the one specified.
        /// </summary>
        /// <param name="numberToFetch">The number of log entries to retrieve in each page.</param>
        /// <param name="minimumId">The minimum identifier to process before looping.</param>
        /// <param name="maxId">The maximum identifier to process before looping.</param>
        /// <param name="cancel">The cancel flag.</param>
        Task<List<GatewayRequestViewLevelJournal>> FetchNextAsync(int numberToFetch, long minimumId, long maxId, CancellationToken cancel);

        /// <summary>
        /// Fetches the maximum identifier currently in the journal.
        /// </summary>
        /// <param name="cancel">The cancellation token.</param>
        Task<long?> MaxIdAsync(CancellationToken cancel);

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
