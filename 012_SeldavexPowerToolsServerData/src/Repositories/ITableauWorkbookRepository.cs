/*
 * Declares the data-access contract for Tableau workbooks on top of IIdentifiableRepository keyed
 * by long. It covers lookups by site and by Tableau entity id, stub creation, a sortable paged
 * list, a bulk delete per environment and a batch call that ensures stubs exist. GetBySite is the
 * only synchronous member and the only one without a CancellationToken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling;
using Seldavex.PowerTools.Server.Data.Queries;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Newtonsoft.Json;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public interface ITableauWorkbookRepository: IIdentifiableRepository<TableauWorkbook, long>
    {
        /// <summary>
        /// eagerLoading is a params array of functions from IQueryable&lt;TableauWorkbook&gt; to
        /// IQueryable&lt;TableauWorkbook&gt;, so callers may pass zero or more of them.
        /// </summary>
        IList<TableauWorkbook> GetBySite(long siteId, params Func<IQueryable<TableauWorkbook>, IQueryable<TableauWorkbook>>[] eagerLoading);
        /// <summary>
        /// The int Tableau entity id is scoped by environmentId, and timestampUtcHint is optional
        /// and null by default.
        /// </summary>
        Task<TableauWorkbook> GetLatestByTableauEntityIdAsync(int environmentId, int tableauEntityId, CancellationToken cancel, DateTime? timestampUtcHint = null);
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);
        /// <summary>
        /// Workbook stubs are keyed by site id plus content URL, whereas view stubs are keyed by
        /// workbook id.
        /// </summary>
        Task<StubUpsertResult> GetOrCreateStubIdAsync(long siteId, string contentUrl, CancellationToken cancel);
        Task<TableauWorkbookListQueryResult> GetSortableWorkbookListAsync(TableauWorkbookListQuery.SearchOptions options, int page, int pageSize, CancellationToken cancel, SortByFieldRequest sortRequest = default);
        /// <summary>
        /// Each tuple carries the site LUID, the Tableau int id, the Tableau LUID and the content
        /// URL, and all tuples share the one environmentId.
        /// </summary>
        Task EnsureStubsExistWithTableauIdsAsync(int environmentId, IEnumerable<(Guid siteLuid, int tableauId, Guid tableauLuid, string contentUrl)> workbooks, CancellationToken cancel);
    } 
}
