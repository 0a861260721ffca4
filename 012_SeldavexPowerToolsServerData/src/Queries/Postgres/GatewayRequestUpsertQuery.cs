/*
 * Upserts a batch of gateway request stubs through the database function upsertgatewayrequests and
 * returns the rows it yields as untracked GatewayRequest entities. The whole batch goes in one
 * array parameter typed gatewayrequestupsertstub[], so it takes a single database call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Npgsql;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    /// <summary>
    /// The query defines the UPSERT process for rows into the gatewayrequest table.
    /// </summary>
    internal sealed class GatewayRequestUpsertQuery : IRunnable<GatewayRequest[]>
    {
        // Parameter names
        private const string P_STUBS = "p0";

        private readonly DbContext _context;
        private readonly IEnumerable<GatewayRequestUpsertStub> _stubs;

        public GatewayRequestUpsertQuery(DbContext context, IEnumerable<GatewayRequestUpsertStub> stubs)
        {
            _context = context;
            _stubs = stubs; 
        }

        public async Task<GatewayRequest[]> RunAsync(CancellationToken cancel)
        {
            // An empty batch returns an empty array without touching the database.
            if (!_stubs.Any())
            {
                return Array.Empty < GatewayRequest>();
            }

            // The work runs inside the context's execution strategy, so a retrying strategy
            // re-runs the whole delegate. Each attempt re-enumerates the stubs and rebuilds the
            // parameter.
            return await _context.Database.CreateExecutionStrategy().ExecuteAsync(async () =>
            {
                var stubs = new NpgsqlParameter
                {
                    ParameterName = P_STUBS,
                    Value = _stubs.ToArray(),
                    DataTypeName = $"gatewayrequestupsertstub[]"
                };
                // The @p0 placeholder must match P_STUBS.
                string sql = @"select * from upsertgatewayrequests(@p0);";

                return await _context
                    .Set<GatewayRequest>()
                    .FromSqlRaw(sql, stubs)
                    .AsNoTracking()
                    .ToArrayAsync(cancel);
            });
        }
    }
}
