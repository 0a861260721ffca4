/*
 * Looks up Slack settings rows, where a null ServerEnvironmentId marks the global row and every
 * other row belongs to one environment. Each query goes through BuildQuery, with optional eager
 * loading, and through GetResults before it runs asynchronously.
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

namespace Seldavex.PowerTools.Server.Data.Repositories;

public class SlackSettingsRepository : DbContextRepository<SlackSettings, int>, ISlackSettingsRepository
{
    public SlackSettingsRepository(IDbContextRepositoryArgs args)
        : base(args)
    {
    }

    /// <summary>
    /// SingleOrDefaultAsync returns null when no global row exists and throws if there is more than
    /// one.
    /// </summary>
    public Task<SlackSettings> GetGlobalAsync(CancellationToken cancel,
        params Func<IQueryable<SlackSettings>, IQueryable<SlackSettings>>[] eagerLoading)
    {
        var query = BuildQuery(eagerLoading).Where(s => s.ServerEnvironmentId == null);
        return GetResults(query).SingleOrDefaultAsync(cancel);
    }

    public Task<SlackSettings> GetByEnvironmentAsync(int environmentId, CancellationToken cancel,
        params Func<IQueryable<SlackSettings>, IQueryable<SlackSettings>>[] eagerLoading)
    {
        var query = BuildQuery(eagerLoading).Where(s => s.ServerEnvironmentId == environmentId);
        return GetResults(query).SingleOrDefaultAsync(cancel);
    }

    /// <summary>
    /// An empty id list returns an empty list without running a query. Duplicate ids are removed
    /// before the Contains filter, and the null check keeps the global settings out of the result.
    /// </summary>
    public async Task<IImmutableList<SlackSettings>> GetByEnvironmentsAsync(IEnumerable<int> environmentIds,
        CancellationToken cancel,
        params Func<IQueryable<SlackSettings>, IQueryable<SlackSettings>>[] eagerLoading)
    {
        if (!environmentIds.Any())
        {
            return ImmutableList<SlackSettings>.Empty;
        }

        var ids = environmentIds.Distinct();
        var query = BuildQuery(eagerLoading).Where(s =>
            s.ServerEnvironmentId != null && ids.Contains(s.ServerEnvironmentId.Value));
        return (await GetResults(query).ToListAsync(cancel)).ToImmutableList();
    }
}
