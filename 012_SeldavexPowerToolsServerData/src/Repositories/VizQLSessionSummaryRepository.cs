/*
 * Rebuilds the VizQL session summary by calling a stored procedure on the repository's database
 * session, with a timeout in seconds supplied by the caller.
 */
using System;
using System.Data.Common;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories

{
    public class VizQLSessionSummaryRepository : ManualQueryDbContextRepository<VizQLSessionSummary, long>, IVizQLSessionSummaryRepository
    {

        public VizQLSessionSummaryRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {

        }

        public async Task RebuildSummaryTable(int timeoutSeconds)
        {
            string bulkCommand = @"call rebuild_vizqlsessionsummary();";
            await using (var cmd = Session.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = bulkCommand;
                cmd.CommandTimeout = timeoutSeconds;
                // CancellationToken.None means the rebuild cannot be cancelled from here, so only
                // the command timeout ends it early. The await using disposes the command
                // asynchronously.
                await Session.ExecuteNonQueryAsync(cmd, CancellationToken.None);
            }
        }
    }
}
