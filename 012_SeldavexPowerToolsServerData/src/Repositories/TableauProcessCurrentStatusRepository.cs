/*
 * Loads the current Tableau process statuses for one server environment, always eager-loading each
 * status's Server.
 */
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories;

public class TableauProcessCurrentStatusRepository : DbContextRepository<TableauProcessCurrentStatus>, ITableauProcessCurrentStatusRepository
{
    public TableauProcessCurrentStatusRepository(Seldavex.PowerTools.Data.EntityFramework.IDbContextRepositoryArgs args)
        : base(args)
    {
    }

    /// <summary>
    /// The Server include is appended after the caller's eager loading. Statuses with no Server are
    /// excluded, because the environment is matched through Server.ServerEnvironmentId.
    /// </summary>
    public async Task<IList<TableauProcessCurrentStatus>> GetByEnvironmentAsync(int serverEnvironmentId, params Func<IQueryable<TableauProcessCurrentStatus>, IQueryable<TableauProcessCurrentStatus>>[] eagerLoading)
    {
        return await BuildQuery(eagerLoading.Append(q => q.Include(s => s.Server)).ToArray())
            .Where(s => s.Server != null && s.Server.ServerEnvironmentId == serverEnvironmentId)
            .ToListAsync();
    }
}
