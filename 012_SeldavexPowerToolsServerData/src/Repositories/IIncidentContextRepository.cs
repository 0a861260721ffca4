/*
 * Declares a lookup that finds the context record of type TContext linked to an incident, by the
 * Incident object or by its numeric id.
 */
using System;
using System.Linq;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    /// <summary>
    /// TContext must be a class implementing IIncidentContext, so one repository serves each kind
    /// of incident context.
    /// </summary>
    public interface IIncidentContextRepository<TContext> where TContext : class, IIncidentContext
    {
        /// <summary>
        /// Each eagerLoading function takes and returns the query, letting callers add related data
        /// to load with the result.
        /// </summary>
        TContext GetByIncident(
            Incident incident,
            params Func<IQueryable<TContext>, IQueryable<TContext>>[] eagerLoading);

        TContext GetByIncident(
            long incidentId,
            params Func<IQueryable<TContext>, IQueryable<TContext>>[] eagerLoading);
    }
}
