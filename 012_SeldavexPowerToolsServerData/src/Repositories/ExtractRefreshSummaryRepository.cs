/*
 * Rebuilds the extract-refresh summary by calling a database procedure directly on the repository
 * session instead of through LINQ queries.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories;

using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Microsoft.EntityFrameworkCore;
using System;
using System.Data;

public class ExtractRefreshSummaryRepository : ManualQueryDbContextRepository<ExtractRefreshSummary, Guid>, IExtractRefreshSummaryRepository
{
    public ExtractRefreshSummaryRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) 
        : base(args, queryHelper)
    {
    }

    public async Task RebuildSummaryTable(int timeoutSeconds)
    {
        await using var cmd = Session.CreateCommand();
        cmd.CommandType = CommandType.Text;
        cmd.CommandText = "call rebuild_extractrefreshsummary()";
        cmd.CommandTimeout = timeoutSeconds;

        // CancellationToken.None means the rebuild cannot be cancelled from outside. Only
        // timeoutSeconds bounds how long it may run.
        await Session.ExecuteNonQueryAsync(cmd, CancellationToken.None);
    }
    
}
