/*
 * Repository for InitialLoadRequestBaseline rows keyed by long. It looks up baselines for a view
 * at a time and current baselines for a view, each in single and list forms. It also creates a
 * baseline, disables baselines for views and deletes by age.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IInitialLoadRequestBaselineRepository: IIdentifiableRepository<InitialLoadRequestBaseline, long>
    {
        /// <summary>
        /// The single form, while the next member takes a list of the same argument type and
        /// returns a list of the same result type.
        /// </summary>
        Task<InitialLoadRequestBaselineSearchResult> GetBaselineByViewAtTimeAsync(InitialLoadRequestBaselineSearchArgs viewId, CancellationToken cancel);

        Task<List<InitialLoadRequestBaselineSearchResult>> GetBaselineByViewsAtTimeAsync(List<InitialLoadRequestBaselineSearchArgs> viewIds, CancellationToken cancel);

        /// <summary>
        /// The CancellationToken precedes the params array of query functions because params must
        /// come last.
        /// </summary>
        Task<InitialLoadRequestBaseline> GetCurrentBaselineByViewIdAsync(long viewId, CancellationToken cancel, params Func<IQueryable<InitialLoadRequestBaseline>, IQueryable<InitialLoadRequestBaseline>>[] eagerLoading);

        /// <summary>
        /// The list form of the current-baseline lookup, with the same params array of query
        /// functions.
        /// </summary>
        Task<List<InitialLoadRequestBaseline>> GetCurrentBaselineByViewIdsAsync(List<long> viewIds, CancellationToken cancel, params Func<IQueryable<InitialLoadRequestBaseline>, IQueryable<InitialLoadRequestBaseline>>[] eagerLoading);

        /// <summary>
        /// Takes a view id, the baseline length as a TimeSpan and a
        /// ServerHealthBaselineDisableReason, and returns the created baseline.
        /// </summary>
        Task<InitialLoadRequestBaseline> CreateNewBaselineForViewIdAsync(long viewId, TimeSpan baseline, ServerHealthBaselineDisableReason reason, CancellationToken cancel);
        /// <summary>
        /// Takes a list of view ids and one reason that applies to all of them.
        /// </summary>
        Task DisableBaselinesForView(List<long> viewIds, ServerHealthBaselineDisableReason reason, CancellationToken cancel);
        /// <summary>
        /// A delete by age with the same shape as in the other repositories: progress reporter,
        /// timeout in seconds and int result.
        /// </summary>
        Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress, int commandTimeoutSeconds, CancellationToken cancel);
    }
}
