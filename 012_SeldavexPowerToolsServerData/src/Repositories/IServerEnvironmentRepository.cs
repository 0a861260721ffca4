using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for performing operations on ServerEnvironment entities
    /// </summary>
    public interface IServerEnvironmentRepository : IIdentifiableRepository<ServerEnvironment, int>
    {
        /// <summary>
        /// Gets all active environments
        /// </summary>
        /// <param name="orderBy">The sorter</param>
        /// <param name="eagerLoading">The eager loading specification</param>
        IImmutableList<ServerEnvironment> GetAllActive(
            ISorter<ServerEnvironment> orderBy = null,
            params Func<IQueryable<ServerEnvironment>, IQueryable<ServerEnvironment>>[] eagerLoading);

        /// <summary>
        /// Gets server environment by identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="eagerLoading">The eager loading.</param>
        /// <returns>Server environment if matching record found in database. Null otherwise.</returns>
        ServerEnvironment GetByIdentifier(
            string identifier,
            params Func<IQueryable<ServerEnvironment>, IQueryable<ServerEnvironment>>[] eagerLoading);

        /// <summary>
        /// Get servers by environment
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        /// <returns>All ServerIds belonging to a given environment.</returns>
        IList<int> GetServerIds(int environmentId);

        /// <summary>
        /// All environments that are marked deleted
        /// </summary>
        /// <returns>Environments that are marked deleted</returns>
        IImmutableList<ServerEnvironment> GetAllMarkedDeleted();

        /// <summary>
        /// Checks to see if the given environment is pending deletion
        /// </summary>
        /// <param name="environmentId">Id of the environment being checked</param>
        /// <returns>Whether or not the environment is pending deletion</returns>
        bool IsPendingDeletion(int environmentId);

        /// <summary>
        /// Asynchronously retrieves all server environment IDs present in the system.
        /// </summary>
        /// <param name="cancel">The cancellation token</param>
        Task<IImmutableList<int>> GetAllIdsAsync(CancellationToken cancel);
    }
}
