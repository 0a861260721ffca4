using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// The repository for tableau data sources
    /// </summary>
    public interface ITableauDataSourceRepository :
        IIdentifiableRepository<TableauDataSource, long>
    {
        /// <summary>
        /// Gets the latest record by the tableau entity ID and environment
        /// </summary>
        /// <param name="environmentId">The environment ID</param>
        /// <param name="tableauEntityId">The relational Tableau ID</param>
        /// <param name="cancel">The cancellation token</param>
        /// <param name="timestampUtcHint">The timestamp of the event, for assisting performance</param>
        Task<TableauDataSource> GetLatestByTableauEntityIdAsync(int environmentId, int tableauEntityId, CancellationToken cancel, System.DateTime? timestampUtcHint = default);

        /// <summary>
        /// Bulk deletes data sources
        /// </summary>
        /// <param name="environmentId">The environment to bulk delete</param>
        /// <param name="cancel">The cancellation token</param>
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);

        /// <summary>
        /// Gets all data sources belonging to a site, using the monitoring database's long site ID.
        /// Eager loading functions are applied in order to the query before it runs. Unlike the
        /// other lookups here this call is synchronous and takes no cancellation token.
        /// </summary>
        System.Collections.Generic.IList<TableauDataSource> GetBySite(long siteId, params System.Func<IQueryable<TableauDataSource>, IQueryable<TableauDataSource>>[] eagerLoading);

        /// <summary>
        /// Gets or creates a stub Id for a package-level data source content
        /// </summary>
        Task<StubUpsertResult> GetOrCreateStubIdAsync(long siteId, string contentUrl, CancellationToken cancel);

        /// <summary>
        /// Ensures that there is a stub existing for each workbook
        /// </summary>
        Task EnsureStubsExistWithTableauIdsAsync(
            int environmentId,
            System.Collections.Generic.IEnumerable<(System.Guid siteLuid, int tableauId, System.Guid tableauLuid, string contentUrl)> dataSources,
            CancellationToken cancel);
    }
}
