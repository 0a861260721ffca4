using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository that supports sorting, paging, and sync operations on Servers.
    /// </summary>
    public interface IServerRepository : IIdentifiableRepository<Models.Server, int>
    {
        /// <summary>
        /// Gets server by environment and process.
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        /// <param name="type">The type.</param>
        /// <param name="activeOnly">if set to <c>true</c> [active only].</param>
        /// <param name="eagerLoading">The eager loading.</param>
        IImmutableList<Models.Server> GetByEnvironmentAndProcessType(
            int environmentId, TableauProcessType type, bool activeOnly,
            params Func<IQueryable<Models.Server>, IQueryable<Models.Server>>[] eagerLoading);

        /// <summary>
        /// Determines whether server already exists in database by name.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="environmentId">The environment identifier.</param>
        /// <returns>
        ///   <c>true</c> if [has identical name] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        bool IsUniqueName(int id, string name, int environmentId);

        /// <summary>
        /// Determines whether there is a database record with hostname already.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="hostname">The name.</param>
        /// <param name="environmentId">The environment identifier.</param>
        /// <returns>
        ///   <c>true</c> if [has identical name] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        bool IsUniqueHostName(int id, string hostname, int environmentId);

        /// <summary>
        /// Gets all the color indexes that have been used by this environment's servers
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        /// <returns>Bytes representing array of indexes.</returns>
        byte[] GetUsedColorIndexesByEnvironmentId(int environmentId);

        /// <summary>
        /// Performs a non-async procedure to set the initial node for a given server. Generally
        /// this is done in a background task once a newly added environment has been created.
        /// </summary>
        /// <param name="serverId">The server ID</param>
        /// <param name="environmentId">The environment ID</param>
        void SetInitialNodeById(int serverId, int environmentId);

        /// <summary>
        /// All servers that are marked deleted
        /// </summary>
        /// <returns>Servers that are marked deleted</returns>
        ImmutableList<Models.Server> GetServersMarkedDeleted();

        /// <summary>
        /// Returns a single server by its unique host name
        /// </summary>
        /// <param name="environmentId">The environment identifier.</param>
        /// <param name="hostname">The hostname</param>
        /// <param name="eagerLoading">The eager loading.</param>
        Models.Server GetByHostName(
            int environmentId, string hostname,
            params Func<IQueryable<Models.Server>, IQueryable<Models.Server>>[] eagerLoading);

        /// <summary>
        /// Asynchronously retrieves (or creates if it doesn't exist) an external
        /// server for the given environment.
        /// </summary>
        /// <param name="environmentId">The environment ID</param>
        /// <param name="cancel">The cancellation token</param>
        Task<Models.Server> GetOrCreateExternalServerForEnvironmentAsync(
            int environmentId, CancellationToken cancel);

        /// <summary>
        /// Gets all servers in the given environment.
        /// </summary>
        /// <param name="envIdentifier">The identifier for the environment</param>
        /// <param name="eagerLoading">The eager loading</param>
        IImmutableList<Models.Server> GetByEnvironmentIdentifier(
            string envIdentifier,
            params Func<IQueryable<Models.Server>, IQueryable<Models.Server>>[] eagerLoading);

        /// <summary>
        /// Gets all servers in the given environment.
        /// </summary>
        /// <param name="environmentId">The environment ID</param>
        /// <param name="eagerLoading">The eager loading</param>
        IImmutableList<Models.Server> GetByEnvironmentId(
            int environmentId,
            params Func<IQueryable<Models.Server>, IQueryable<Models.Server>>[] eagerLoading);
    }
}
