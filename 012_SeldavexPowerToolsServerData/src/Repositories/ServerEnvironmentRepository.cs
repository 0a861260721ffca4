/*
 * Queries server environments, usually leaving out those flagged PendingDeletion. The active list,
 * the identifier lookup and the id list skip flagged environments. GetAllMarkedDeleted returns
 * only flagged ones, and GetServerIds and IsPendingDeletion look up a given environment id whether
 * or not it is flagged. Eager-loading delegates are passed through to BuildQuery.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class ServerEnvironmentRepository : DbContextIdentifiableRepository<ServerEnvironment, int>,
        IServerEnvironmentRepository
    {
        public ServerEnvironmentRepository(IDbContextRepositoryArgs args) : base(args)
        {
        }

        public IImmutableList<ServerEnvironment> GetAllActive(ISorter<ServerEnvironment> orderBy = null,
            params Func<IQueryable<ServerEnvironment>, IQueryable<ServerEnvironment>>[] eagerLoading)
        {
            // Only environments not pending deletion are returned, ordered by orderBy when one is
            // given.
            var query = BuildQuery(eagerLoading).Where(e => e.PendingDeletion == false);
            return GetResults(query, orderBy).ToImmutableList();
        }

        public ServerEnvironment GetByIdentifier(string identifier,
            params Func<IQueryable<ServerEnvironment>, IQueryable<ServerEnvironment>>[] eagerLoading)
        {
            // The identifier match ignores case, and a pending-deletion environment is not found
            // even when its identifier matches. SingleOrDefault throws if two active environments
            // share an identifier.
            var query = BuildQuery(eagerLoading)
                .Where(e => e.Identifier.ToLower() == identifier.ToLower() && !e.PendingDeletion);
            
            return GetResults(query).SingleOrDefault();
        }

        public IList<int> GetServerIds(int environmentId)
        {
            // Flattens the environment's Servers to their ids; an unknown environment id gives an
            // empty list.
            var query = BuildQuery()
                .Where(x => x.Id == environmentId)
                .SelectMany(x => x.Servers)
                .Select(x => x.Id);

            return GetResults(query).ToList();
        }

        public IImmutableList<ServerEnvironment> GetAllMarkedDeleted()
        {
            var query = BuildQuery()
                .Where(x => x.PendingDeletion);

            return GetResults(query).ToImmutableList();
        }

        /// <summary>
        /// An unknown environment id yields false from FirstOrDefault, so it reads as not pending
        /// deletion.
        /// </summary>
        public bool IsPendingDeletion(int environmentId)
        {
            return BuildQuery()
                .Where(x => x.Id == environmentId)
                .Select(x => x.PendingDeletion)
                .FirstOrDefault();
        }
        
        /// <summary>
        /// Same active filter as GetAllActive, but only the ids are fetched, asynchronously.
        /// </summary>
        public async Task<IImmutableList<int>> GetAllIdsAsync(CancellationToken cancel)
        {
            return (await BuildQuery()
                .Where(x => !x.PendingDeletion)
                .Select(x => x.Id)
                .ToListAsync(cancel))
                .ToImmutableList();
        }
    }

}
