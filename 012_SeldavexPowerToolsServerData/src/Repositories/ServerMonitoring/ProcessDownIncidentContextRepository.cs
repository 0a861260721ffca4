/*
 * Finds the still-open incident linked to a Tableau process status history entry, by querying
 * process-down incident context rows and returning their Incident.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class ProcessDownIncidentContextRepository : IncidentContextRepository<ProcessDownIncidentContext, long>, IProcessDownIncidentContextRepository
    {
        public ProcessDownIncidentContextRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }

        #region IProcessDownIncidentContextRepository

        public Incident GetIncidentByStatusHistoryId(Guid id, params Func<IQueryable<ProcessDownIncidentContext>, IQueryable<ProcessDownIncidentContext>>[] eagerLoading)
        {
            // An incident counts as open when EndTimestampUtc is null. Include loads Incident so
            // it can be returned, and SingleOrDefault throws if more than one open context matches
            // the id.
            var context = BuildQuery(eagerLoading)
                .Where(x => x.TableauProcessStatusHistoryId == id)
                .Where(x => x.Incident.EndTimestampUtc == null)
                .Include(x => x.Incident)
                .SingleOrDefault();

            // Null when no open context matches.
            return context?.Incident;
        }

        #endregion
    }
}
