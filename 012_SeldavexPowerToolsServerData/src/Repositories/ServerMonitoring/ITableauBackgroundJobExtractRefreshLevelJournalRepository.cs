/*
 * Repository contract for extract refresh level journal entries keyed by Guid. It adds one
 * asynchronous operation that aggregates processed entries and deletes them, bounded by a timeout
 * and cancellable.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ITableauBackgroundJobExtractRefreshLevelJournalRepository : IIdentifiableRepository<TableauBackgroundJobExtractRefreshLevelJournal, Guid> {
        Task AggregateAndDeleteProcessedEntries(TimeSpan timeout, CancellationToken cancel);
    }
}
