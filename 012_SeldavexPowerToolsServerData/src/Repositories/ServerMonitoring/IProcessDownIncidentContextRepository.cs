/*
 * Repository for ProcessDownIncidentContext keyed by long that also implements
 * IIncidentContextRepository for the same type.
 */
using System;
using System.Linq;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IProcessDownIncidentContextRepository: IIdentifiableRepository<ProcessDownIncidentContext, long>, IIncidentContextRepository<ProcessDownIncidentContext>
    {
        /// <summary>
        /// Returns the Incident for a status history Guid, with a params array of query functions
        /// over the context type, not over Incident.
        /// </summary>
        Incident GetIncidentByStatusHistoryId(Guid id, params Func<IQueryable<ProcessDownIncidentContext>, IQueryable<ProcessDownIncidentContext>>[] eagerLoading);
    }
}
