/*
 * Repository for Tableau containers. It offers site lookup, bulk removal for an environment, stub
 * get-or-create, ancestor breadcrumbs and the paged sortable list. Most operations build a query
 * object with the shared QueryHelper and run it through the session or base-class executors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableauContainerRepository : ManualQueryDbContextRepository<TableauContainer, long>, ITableauContainerRepository
    {
        public TableauContainerRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {

        }

        public IList<TableauContainer> GetBySite(long siteId)
        {
            return this.BuildQuery().Where(p => p.SiteId == siteId).ToList();
        }



        [Trace]
        public async Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel)
        {
            var qh = QueryHelper;

            using (var t = Session.BeginTransaction(IsolationLevel.ReadCommitted))
            {
                using (var cmd = CreateBulkCommand(t))
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        $@"
    UPDATE {qh.QuoteTable(nameof(TableauContainer))}
    SET {qh.QuoteColumn(nameof(TableauContainer.ParentContainerId))} = NULL
    WHERE {qh.QuoteColumn(nameof(TableauContainer.SiteId))} IN (
        SELECT {qh.QuoteColumn(nameof(TableauSite.Id))}
        FROM {qh.QuoteTable(nameof(TableauSite))}
        WHERE {qh.QuoteColumn(nameof(TableauSite.EnvironmentId))} = @envId
    );";
                    cmd.AddParameter("envId", environmentId);
                    await ExecuteResultCountCommandAsync(cmd, cancel);
                }

                using (var cmd = CreateBulkCommand(t))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        qh.BatchDelete(nameof(TableauContainer), 1000, $@"
WHERE {qh.QuoteColumn(nameof(TableauContainer.SiteId))} IN (
    SELECT {qh.QuoteColumn(nameof(TableauSite.Id))}
    FROM {qh.QuoteTable(nameof(TableauSite))}
    WHERE {qh.QuoteColumn(nameof(TableauSite.EnvironmentId))} = @envId
)
");
                    cmd.AddParameter("envId", environmentId);
                    await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
                }

                // Changes are committed only after both steps finish. If an exception happens
                // earlier, the transaction is disposed without this commit.
                t.Commit();
            }
        }



        public async Task<StubUpsertResult> GetOrCreateStubIdAsync(long siteId, TableauContainerType type, Guid containerLuid, string name, CancellationToken cancel)
        {
            var query = new GetOrCreateTableauContainerStubIdQuery(this.QueryHelper, siteId, type, containerLuid, name);
            return await Session.ExecuteQueryAsync(query, cancel);
        }



        public async Task<IEnumerable<TableauContainerBreadcrumbInfoNode>> GetParentContainerBreadcrumbsByIdAsync(long containerId, CancellationToken cancel)
        {
            var query = new TableauContainerBreadcrumbHierarchyQuery(this.QueryHelper, new [] { containerId });
            var queryResult = await ExecuteQueryAsync(query, cancel);
            // The capacity leaves out the requested container itself, and Math.Max prevents a
            // negative value when the query returns nothing.
            var list = new List<TableauContainerBreadcrumbInfoNode>(Math.Max(0, queryResult.Count - 1));

            foreach (var item in queryResult)
            {
                // The hierarchy query result also includes the requested container, so it is
                // skipped here and only ancestors remain, in the order the query returned them.
                if (item.Id != containerId)
                {
                    list.Add(new TableauContainerBreadcrumbInfoNode(item.Name, item.Id, item.Type));
                }
            }

            return list;
        }

        /// <summary>
        /// A null requiredParentContainerId still filters, returning only root containers rather
        /// than every level.
        /// </summary>
        public async Task<TableauContainerListViewQueryResult> GetSortableListAsync(long? siteId, TableauContainerType? containerType, string containerName, long? requiredParentContainerId, int page, int pageSize, CancellationToken cancel, SortByFieldRequest sortRequest = default, long? environmentId = null)
        {

            var query = new TableauContainerListViewQuery(this.QueryHelper, siteId, page, pageSize, sortRequest, environmentId);
            query.ContainerType = containerType;
            query.ContainerName = containerName;
            query.ParentContainerId = requiredParentContainerId;

            return await ExecuteQueryAsync(query, cancel);
        }

    }
}
