using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// Repository for performing common operations on tableau processes
    /// </summary>
    public interface ITableauProcessRepository : IIdentifiableRepository<TableauProcess, int>
    {
        /// <summary>
        /// Retrieves all active processes belonging to a given server
        /// </summary>
        /// <param name="serverId">The server ID</param>
        /// <param name="cancel">Cancellation Token</param>
        /// <param name="eagerLoading">The eager loading</param>
        Task<IImmutableList<TableauProcess>> GetActiveByServerAsync(int serverId, CancellationToken cancel, params Func<IQueryable<TableauProcess>, IQueryable<TableauProcess>>[] eagerLoading);
    }
}
