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
    /// Repository for performing operations on Slack settings entities
    /// </summary>
    public interface ISlackSettingsRepository : IIdentifiableRepository<SlackSettings, int>
    {
        /// <summary>
        /// Returns the global slack settings
        /// </summary>
        /// <param name="cancel">The cancellation token</param>
        /// <param name="eagerLoading">The set of eager loading operations to perform</param>
        Task<SlackSettings> GetGlobalAsync(
            CancellationToken cancel,
            params Func<IQueryable<SlackSettings>, IQueryable<SlackSettings>>[] eagerLoading);

        /// <summary>
        /// Returns the slack settings by an environment ID 
        /// </summary>
        /// <param name="environmentId">The environment ID</param>
        /// <param name="cancel">The cancellation token</param>
        /// <param name="eagerLoading">The set of eager loading operations to perform</param>
        Task<SlackSettings> GetByEnvironmentAsync(
            int environmentId,
            CancellationToken cancel,
            params Func<IQueryable<SlackSettings>, IQueryable<SlackSettings>>[] eagerLoading);

        /// <summary>
        /// Returns the slack settings by a set of environment IDs
        /// </summary>
        /// <param name="environmentIds">The environment IDs to return slack settings for</param>
        /// <param name="cancel">The cancellation token</param>
        /// <param name="eagerLoading">The set of eager loading operations to perform</param>
        Task<IImmutableList<SlackSettings>> GetByEnvironmentsAsync(
            IEnumerable<int> environmentIds,
            CancellationToken cancel,
            params Func<IQueryable<SlackSettings>, IQueryable<SlackSettings>>[] eagerLoading);
    }
}
