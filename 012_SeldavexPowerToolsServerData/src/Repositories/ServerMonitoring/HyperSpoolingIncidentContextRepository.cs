/*
 * Repository for HyperSpoolingIncidentContext entities keyed by long; the class adds no members of
 * its own, so all its behaviour comes from the IncidentContextRepository base, which receives the
 * constructor args unchanged.
 */
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Queries.Results;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public sealed class HyperSpoolingIncidentContextRepository : IncidentContextRepository<HyperSpoolingIncidentContext, long>,
        IHyperSpoolingIncidentContextRepository
    {
        public HyperSpoolingIncidentContextRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }
    }
}
