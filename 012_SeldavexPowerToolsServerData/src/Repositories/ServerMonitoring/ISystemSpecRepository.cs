/*
 * Repository contract for stored server system specifications keyed by int. It adds lookups by
 * server, environment and date range, and a way to record new specs for a server. The list lookups
 * take optional eagerLoading functions, each of which reshapes the IQueryable, so callers choose
 * which related data is loaded. The GetLatestByServerId overloads return either a single record or
 * an immutable dictionary keyed by int that covers several servers.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ISystemSpecRepository : IIdentifiableRepository<ServerSystemSpecs, int> {
        IList<ServerSystemSpecs> GetByServer(int serverId, params global::System.Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading);

        IList<ServerSystemSpecs> GetByServerIdAndDateRange(int serverId, DateRange dateRange, params global::System.Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading);

        IList<ServerSystemSpecs> GetByEnvironmentIdAndDateRange(int environmentId, DateRange dateRange, params global::System.Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading);

        /// <summary>
        /// The params overload lets callers pass environments inline, and the IEnumerable overloads
        /// take environments or server ids as a sequence. All three return an immutable dictionary
        /// of latest specs.
        /// </summary>
        IImmutableDictionary<int, ServerSystemSpecs> GetLatestByServerId(params ServerEnvironment[] environments);

        IImmutableDictionary<int, ServerSystemSpecs> GetLatestByServerId(IEnumerable<ServerEnvironment> environments);

        IImmutableDictionary<int, ServerSystemSpecs> GetLatestByServerId(IEnumerable<int> serverIds);

        ServerSystemSpecs GetLatestByServerId(int serverId, params global::System.Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading);

        ServerSystemSpecs GetLatestByServer(global::Seldavex.PowerTools.Server.Data.Models.Server server, params global::System.Func<IQueryable<ServerSystemSpecs>, IQueryable<ServerSystemSpecs>>[] eagerLoading);


        /// <summary>
        /// This member is asynchronous. It takes the Server and a SystemSpecs value and returns the
        /// stored ServerSystemSpecs.
        /// </summary>
        Task<ServerSystemSpecs> UpdateWithSpecsAsync(global::Seldavex.PowerTools.Server.Data.Models.Server server, SystemSpecs specs);
    }
}
