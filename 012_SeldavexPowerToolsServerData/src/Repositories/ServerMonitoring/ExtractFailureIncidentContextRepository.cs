/*
 * Gives extract failure incident contexts, keyed by long, the shared incident-context repository
 * behaviour of its base class through IExtractFailureIncidentContextRepository, adding no members
 * of its own.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class ExtractFailureIncidentContextRepository : IncidentContextRepository<ExtractFailureIncidentContext, long>,
        IExtractFailureIncidentContextRepository
    {
        public ExtractFailureIncidentContextRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
