/*
 * Repository for ExtractRefresh rows keyed by long. It provides a list of the slowest refreshes
 * for an environment and optional site, lookups by background job, and a read of success history
 * for a set of content ids.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Dapper.FluentMap;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IExtractRefreshRepository : IIdentifiableRepository<ExtractRefresh, long>
    {
        /// <summary>
        /// siteId is nullable, so it may be omitted, and maxCount is passed as an int alongside it.
        /// </summary>
        Task<IList<ISlowExtractRefreshItem>> GetSlowestAsync(int environmentId, long? siteId, int maxCount, CancellationToken cancel);

        /// <summary>
        /// This overload takes the whole TableauBackgroundJob, and the next one takes only its long
        /// id; both accept a params array of query functions.
        /// </summary>
        ExtractRefresh GetByJob(TableauBackgroundJob job, params Func<IQueryable<ExtractRefresh>, IQueryable<ExtractRefresh>>[] eagerLoading);

        ExtractRefresh GetByJob(long jobId, params Func<IQueryable<ExtractRefresh>, IQueryable<ExtractRefresh>>[] eagerLoading);

        /// <summary>
        /// The batch form is async and takes job ids as a sequence, with the CancellationToken
        /// placed before the params array because params must come last.
        /// </summary>
        Task<IList<ExtractRefresh>> GetByJobsAsync(IEnumerable<long> jobIds, CancellationToken cancel, params Func<IQueryable<ExtractRefresh>, IQueryable<ExtractRefresh>>[] eagerLoading);

        /// <summary>
        /// Takes TableauContentId values and a startingAt time, and returns a list of
        /// ExtractRefreshSuccessHistoryItem.
        /// </summary>
        Task<List<ExtractRefreshSuccessHistoryItem>> GetHistoryOfSuccessfulJobCreationWithPriorJobAsync(IEnumerable<TableauContentId> contentIds, DateTime startingAt, CancellationToken cancel);
    }
}
