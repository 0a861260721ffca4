using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for performing operations on TableauContainer entities
    /// </summary>
    public interface ITableauContainerRepository : IIdentifiableRepository<TableauContainer, long>
    {
        /// <summary>
        /// Retrieves all containers for a given site ID.
        /// </summary>
        /// <param name="siteId">The value of the site identifier.</param>
        IList<TableauContainer> GetBySite(long siteId);

        /// <summary>
        /// Asynchronously bulk deletes containers in the specified environment ID
        /// </summary>
        /// <param name="environmentId">The value of the environment identifier.</param>
        /// <param name="cancel">The cancellation token.</param>
        Task BulkDeleteByEnvironmentIdAsync(int environmentId, CancellationToken cancel);

        /// <summary>
        /// Returns the existing container identifier for this site and container Luid, or inserts a
        /// minimal stub row so references can be recorded before the full container data arrives.
        /// The name and type are stored on the stub. Callers should read StubUpsertResult for the
        /// identifier rather than assume a new row was created.
        /// </summary>
        Task<StubUpsertResult> GetOrCreateStubIdAsync(
            long siteId,
            TableauContainerType type,
            System.Guid containerLuid,
            string name,
            CancellationToken cancel);

        /// <summary>
        /// Retrieves all of the parent object containers, in a breadcrumb format, for the given 
        /// <see cref="containerId"/>
        /// </summary>
        /// <param name="containerId">
        /// The container ID for which to retrieve parent breadcrumbs.
        /// </param>
        /// <returns>
        /// A IEnumerable of <see cref="TableauContainerBreadcrumbInfoNode"/> properties
        /// that contains all the information required to build a parent object breadcrumb.
        /// </returns>
        Task<IEnumerable<TableauContainerBreadcrumbInfoNode>> GetParentContainerBreadcrumbsByIdAsync(long containerId, CancellationToken cancel);

        /// <summary>
        /// Gets a sortable/pageable paginated result set for the tableau container list page.
        /// </summary>
        Task<TableauContainerListViewQueryResult> GetSortableListAsync(
            long? siteId,
            TableauContainerType? containerType,
            string containerName,
            long? requiredParentContainerId,
            int page,
            int pageSize,
            CancellationToken cancel,
            SortByFieldRequest sortRequest = default,
            long? environmentId = null);
    }
}
