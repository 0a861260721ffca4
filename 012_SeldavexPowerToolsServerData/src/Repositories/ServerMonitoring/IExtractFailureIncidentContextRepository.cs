using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Repository for extract failure incident contexts, keyed by long, sharing the common incident context contract.
    /// </summary>
    public interface IExtractFailureIncidentContextRepository : IIdentifiableRepository<ExtractFailureIncidentContext, long>, IIncidentContextRepository<ExtractFailureIncidentContext>
    {
    }
}
