/*
 * Reads and updates Server rows through the inherited query helpers, mostly within one
 * environment. Most lookups skip servers flagged PendingDeletion, but the environment-wide lists
 * and GetServersMarkedDeleted do not. Callers can pass eagerLoading functions, which BuildQuery
 * applies to pull in related data. Only GetOrCreateExternalServerForEnvironmentAsync saves changes
 * itself, and SetInitialNodeById leaves its edits unsaved.
 */
using System;
using System.Collections.Immutable;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories;

public class ServerRepository : DbContextRepository<Models.Server, int>, IServerRepository
{
    public ServerRepository(IDbContextRepositoryArgs args)
        : base(args)
    {
    }

    /// <summary>
    /// Returns each palette index once, taken only from live servers in the environment.
    /// </summary>
    public byte[] GetUsedColorIndexesByEnvironmentId(int environmentId)
    {
        var query = BuildQuery()
            .Where(r => r.ServerEnvironmentId == environmentId && r.PendingDeletion == false)
            .Select(x => x.ColorPaletteIndex)
            .Distinct();
        return GetResults(query).ToArray();
    }

    public void SetInitialNodeById(int serverId, int environmentId)
    {
        // Loads every server in the environment, including ones pending deletion. Only the server
        // whose Id matches gets IsInitialNode set to true, and all others get false. If serverId
        // is not in the environment, every server ends up false.
        foreach (var s in BuildQuery().Where(s => s.ServerEnvironmentId == environmentId).ToList())
        {
            s.IsInitialNode = s.Id == serverId;
        }
    }

    public IImmutableList<Models.Server> GetByEnvironmentAndProcessType(int environmentId,
        TableauProcessType type,
        bool activeOnly, params Func<IQueryable<Models.Server>, IQueryable<Models.Server>>[] eagerLoading)
    {
        return GetByProcessTypeQuery(environmentId, type, activeOnly, eagerLoading);
    }

    /// <summary>
    /// A server matches only if it and its environment are live and it has at least one process of
    /// the given type. With activeOnly, that process must also not be IsDeleted. A null
    /// environmentId searches all environments.
    /// </summary>
    private IImmutableList<Models.Server> GetByProcessTypeQuery(int? environmentId,
        TableauProcessType type,
        bool activeOnly,
        params Func<IQueryable<Models.Server>, IQueryable<Models.Server>>[] eagerLoading)
    {
        var query = BuildQuery(eagerLoading)
            .Where(x => x.ServerEnvironment.PendingDeletion == false && x.PendingDeletion == false);

        if (activeOnly)
        {
            query = query.Where(r => r.AllTableauProcesses
                .Count(x => x.Type == type && x.IsDeleted == false) > 0);
        }
        else
        {
            query = query.Where(r => r.AllTableauProcesses
                .Count(x => x.Type == type) > 0);
        }

        if (environmentId != null)
        {
            query = query.Where(r => r.ServerEnvironmentId == environmentId.Value);
        }

        return query.ToImmutableList();
    }

    /// <summary>
    /// Excluding the server's own id lets an edit keep its current name: server 5 named A, checked
    /// as (5, A), counts as unique. Unlike IsUniqueHostName, the name is compared without ToLower.
    /// </summary>
    public bool IsUniqueName(int id, string name, int environmentId)
    {
        return !BuildQuery()
            .Any(x => x.Id != id && x.Name == name && x.ServerEnvironmentId == environmentId && !x.PendingDeletion);
    }

    /// <summary>
    /// Both sides are lowered, so db01 and DB01 count as the same host. Servers pending deletion
    /// never block a host name.
    /// </summary>
    public bool IsUniqueHostName(int id, string hostname, int environmentId)
    {
        return !BuildQuery()
            .Any(x => x.Id != id && x.HostName.ToLower() == hostname.ToLower() &&
                      x.ServerEnvironmentId == environmentId && !x.PendingDeletion);
    }

    public ImmutableList<Models.Server> GetServersMarkedDeleted()
    {
        return BuildQuery().Where(x => x.PendingDeletion).ToImmutableList();
    }

    public Models.Server GetByHostName(int environmentId, string hostname,
        params Func<IQueryable<Models.Server>, IQueryable<Models.Server>>[] eagerLoading)
    {
        // Returns null when no live server in the environment has that host name, compared
        // case-insensitively.
        return BuildQuery(eagerLoading)
            .FirstOrDefault(x => x.ServerEnvironmentId == environmentId && x.HostName.ToLower() == hostname.ToLower() && x.PendingDeletion == false);
    }

    /// <summary>
    /// The environment identifier is matched case-insensitively. Neither this method nor
    /// GetByEnvironmentId filters on PendingDeletion, so flagged servers are included.
    /// </summary>
    public IImmutableList<Models.Server> GetByEnvironmentIdentifier(string envIdentifier,
        params Func<IQueryable<Models.Server>, IQueryable<Models.Server>>[] eagerLoading)
    {
        return BuildQuery(eagerLoading)
            .Where(x => x.ServerEnvironment.Identifier.ToLower() == envIdentifier.ToLower()).ToImmutableList();
    }

    public IImmutableList<Models.Server> GetByEnvironmentId(int environmentId,
        params Func<IQueryable<Models.Server>, IQueryable<Models.Server>>[] eagerLoading)
    {
        return BuildQuery(eagerLoading).Where(x => x.ServerEnvironment.Id == environmentId).ToImmutableList();
    }

    /// <summary>
    /// Returns the first IsExternal server in the environment, whether or not it is pending
    /// deletion. If there is none, it fills a new entity from Create with fixed External values and
    /// saves it before returning it.
    /// </summary>
    public async Task<Models.Server> GetOrCreateExternalServerForEnvironmentAsync(int environmentId,
        CancellationToken cancel)
    {
        var existing = await BuildQuery().Where(x => x.ServerEnvironmentId == environmentId && x.IsExternal)
            .FirstOrDefaultAsync(cancel);
        if (existing != null)
        {
            return existing;
        }

        var newServer = Create();
        newServer.ServerEnvironmentId = environmentId;
        newServer.IsExternal = true;
        newServer.IsInitialNode = false;
        newServer.Name = "External";
        newServer.HostName = "External";
        newServer.Description = "Services external to Tableau Server";

        await SaveChangesAsync(cancel);
        return newServer;
    }
}
