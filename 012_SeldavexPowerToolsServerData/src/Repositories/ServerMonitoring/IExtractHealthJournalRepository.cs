/*
 * Repository for ExtractHealthJournal rows keyed by Guid. It deletes journal rows and returns them
 * grouped by content. In two overloads, it also inserts entries for scheduled content that has no
 * activity or that exceeded a threshold.
 */
using System;
using System.Collections.Immutable;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Dapper.FluentMap;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IExtractHealthJournalRepository: IIdentifiableRepository<ExtractHealthJournal, Guid>
    {
        /// <summary>
        /// Returns the groups as an immutable list of ExtractHealthJournalContentGroup; maxResults
        /// defaults to 1000 and cancel to none when omitted.
        /// </summary>
        Task<ImmutableList<ExtractHealthJournalContentGroup>> DeleteExtractHealthJournalRowsGroupedByContentAsync(DateTime limitHour, int maxResults = 1000, CancellationToken cancel = default(CancellationToken));
        Task InsertScheduledContentWithoutActivityOrExceededThresholdAsync(DateTime oldestHour, DateTime currentHour, CancellationToken cancel);
        /// <summary>
        /// The same operation without currentHour, so the caller gives only the oldest hour.
        /// </summary>
        Task InsertScheduledContentWithoutActivityOrExceededThresholdAsync(DateTime oldestHour, CancellationToken cancel);
    }
}
