/*
 * Generic base repository for entities tied to an incident. It finds the one context row for an
 * incident, given either the incident object or its id. The object overload checks for null and
 * forwards the id to the id overload, which filters on IncidentId.
 */
using System;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public abstract class IncidentContextRepository<TContext, TKey> : DbContextRepository<TContext, TKey>, IIncidentContextRepository<TContext>
        where TContext : class, IIdentifiable<TKey>, IIncidentContext, new()
        where TKey : IEquatable<TKey>
    {

        public IncidentContextRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }

        public TContext GetByIncident(Incident incident, params Func<IQueryable<TContext>, IQueryable<TContext>>[] eagerLoading)
        {
            if (incident == null)
            {
                // Thrown before Id is read, so a null incident never reaches the query.
                throw new ArgumentNullException("incident");
            }

            return GetByIncident(incident.Id, eagerLoading);
        }

        public TContext GetByIncident(long incidentId, params Func<IQueryable<TContext>, IQueryable<TContext>>[] eagerLoading)
        {
            var query = BuildQuery(eagerLoading).Where(ctx => ctx.IncidentId == incidentId);

            // Runs SingleOrDefault on the query directly. It returns null when the incident has no
            // context and throws if it has more than one.
            return query.SingleOrDefault();
        }
    }
}
