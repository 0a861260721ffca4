/*
 * Looks up and removes Agent rows, either by their Guid key or by the server they belong to. Each
 * lookup first passes its optional eager-loading functions to BuildQuery and then filters.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories;

using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

public class AgentRepository : DbContextRepository<Agent, int>, IAgentRepository
{
    public AgentRepository(IDbContextRepositoryArgs args)
        : base(args)
    {
    }

    public async Task<Agent> GetByKeyAsync(
        Guid key,
        CancellationToken cancel,
        params Func<IQueryable<Agent>, IQueryable<Agent>>[] eagerLoading)
    {
        // SingleOrDefaultAsync returns null when no agent has this key, and throws if more than
        // one does.
        return await BuildQuery(eagerLoading)
            .SingleOrDefaultAsync(u => u.Key == key, cancel);
    }

    public Agent GetForServer(int serverId, params Func<IQueryable<Agent>, IQueryable<Agent>>[] eagerLoading)
    {
        var query = BuildQuery(eagerLoading)
            .Where(u => u.ServerId == serverId);

        return GetResults(query, null).SingleOrDefault();
    }

    public void DeleteForServer(int serverId)
    {
        // Reuses GetForServer, so a server with several agents throws before anything is deleted.
        // A server with none leaves nothing to delete.
        var agent = GetForServer(serverId);

        if (agent != null)
        {
            base.Delete(agent);
        }
    }
}
