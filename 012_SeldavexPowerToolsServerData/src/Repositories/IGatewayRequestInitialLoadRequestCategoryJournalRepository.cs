using System;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Unlike the other journal repositories, this one exposes no entity access and its method has
    /// no Async suffix, though it still returns a Task.
    /// </summary>
    public interface IGatewayRequestInitialLoadRequestCategoryJournalRepository
    {
        /// <summary>
        /// Aggregates all batched journal entries to aggregate summary
        /// table and then deletes those performed entries
        /// </summary>
        /// <param name="timeout">The maximum time to wait for the operation
        /// to complete on the database. This is important as the job
        /// is performed asynchronously and has to be tightly controlled</param>
        /// <param name="cancel">The cancel.</param>
        Task AggregateAndDeleteProcessedEntries(TimeSpan timeout, CancellationToken cancel);
    }
}
