using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Repository for slow-query incident contexts, keyed by long, sharing the common incident context contract.
    /// </summary>
    public interface ISlowQueryIncidentContextRepository : IIdentifiableRepository<SlowQueryIncidentContext, long>, IIncidentContextRepository<SlowQueryIncidentContext>
    {
    }
}
