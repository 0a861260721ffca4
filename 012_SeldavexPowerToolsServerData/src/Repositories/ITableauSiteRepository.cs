using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for performing operations on TableauSite entities
    /// </summary>
    public interface ITableauSiteRepository : IIdentifiableRepository<TableauSite, long>
    {
        /// <summary>
        /// Gets the latest record by the tableau entity ID and environment
        /// </summary>
        /// <param name="environmentId">The environment ID</param>
        /// <param name="tableauEntityId">The Tableau entity ID</param>
        /// <param name="cancel">The cancellation</param>
        Task<TableauSite> GetLatestByTableauEntityIdAsync(int environmentId, int tableauEntityId, CancellationToken cancel);

        /// <summary>
        /// Gets TableauSite records by environment identifier.
        /// </summary>
        /// <param name="environmentId">The server environment identifier.</param>
        /// <returns>List of TableauSite entity.</returns>
        IList<TableauSite> GetByEnvironment(int environmentId);

        /// <summary>
        /// Gets Tableau Site entities sortable by fields and guaranteed
        /// by multiple fields.
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="page">The page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="cancel">The cancellation token.</param>
        /// <param name="sortRequest">The sort request.</param>
        Task<TableauSiteListViewQueryResult> GetSortableSiteListAsync(
            int environmentId,
            string siteName,
            int page,
            int pageSize,
            CancellationToken cancel,
            SortByFieldRequest sortRequest = default);

        /// <summary>
        /// Gets the filter list items by environment identifier.
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        IList<FilterListItem> GetFilterListItemsByEnvironment(int environmentId);

        /// <summary>
        /// Bulk deletes tableau sites with the given environmentId
        /// </summary>
        /// <param name="environmentId">The environment ID to delete values for</param>
        /// <param name="cancel">The cancellation token</param>
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);

        /// <summary>
        /// Gets or creates a stub Id for a TableauSite external Id
        /// </summary>
        Task<StubUpsertResult> GetOrCreateStubIdAsync(int environmentId, string contentUrl, CancellationToken cancel);

        /// <summary>
        /// Marks all graph entity content as deleted (soft deletion)
        /// within a Tableau Site
        /// </summary>
        /// <param name="siteId">ID of the Tableau Site</param>
        /// <param name="cancel">The cancellation token.</param>
        Task MarkAllSiteGraphContentAsDeletedAsync(long siteId, CancellationToken cancel);

        /// <summary>
        /// Ensures that there is a stub existing for each site
        /// </summary>
        Task EnsureStubsExistWithTableauIdsAsync(
            int environmentId,
            System.Collections.Generic.IEnumerable<(int tableauId, System.Guid tableauLuid, string contentUrl)> sites,
            CancellationToken cancel);

        /// <summary>
        /// Loads the mapping of Tableau's siteids to the RMT database's siteids
        /// </summary>
        Task LoadRmtSiteIdMapAsync(int environmentId, System.Collections.Generic.IList<ServerMonitoring.TableauSiteIdToRmtSiteIdMapItem> items, CancellationToken cancel);
    }
}
