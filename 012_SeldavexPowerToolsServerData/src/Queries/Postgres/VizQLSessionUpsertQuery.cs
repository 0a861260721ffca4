/*
 * Sends a batch of VizQL session stubs to the UpsertVizqlSessions database function as one
 * composite-array parameter and returns the session entities built from the rows it yields.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Npgsql;
using static Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.VizQLSessionRepository;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    internal class VizQLSessionUpsertQuery : BaseVizQLSessionUpsertQuery, IRunnable<VizQLSession[]>
    {
        public VizQLSessionUpsertQuery(System.Collections.Generic.IEnumerable<VizqlSessionUpsertStub> stubs, DbContext context) : base(stubs, context)
        {
        }

        public async Task<VizQLSession[]> RunAsync(CancellationToken cancel)
        {
            // An empty batch returns without touching the database.
            if (base.Stubs.Count == 0) return Array.Empty<VizQLSession>();

            // Runs inside the context's execution strategy, so the whole call is repeated as a
            // unit whenever the strategy retries.
            return await base.Context.Database.CreateExecutionStrategy().ExecuteAsync(async () =>
           {
               // The array type name relies on the vizqlsessionupsertstub composite registered in
               // PostgresMasterServiceDbContext's static constructor.
               var input = new NpgsqlParameter
               {
                   ParameterName = "p0",
                   Value = Stubs.ToArray(),
                   DataTypeName = "vizqlsessionupsertstub[]"
               };


               var result = await Context.Set<VizQLSession>()
                   .FromSqlRaw("select * from UpsertVizqlSessions(@p0)", input)
                   .ToArrayAsync(cancel);
               return result;
           })
           .ConfigureAwait(false);
        }
    }
}
