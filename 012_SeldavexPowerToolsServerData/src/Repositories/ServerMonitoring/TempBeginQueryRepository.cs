using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using NewRelic.Api.Agent;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Repository for query begin events waiting for their end event; bulk deletes go through raw
    /// batched commands rather than tracked entities.
    /// </summary>
    public class TempBeginQueryRepository : ManualQueryDbContextRepository<TempBeginQuery, long>, ITempBeginQueryRepository
    {
        public TempBeginQueryRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {
        }

        /// <summary>
        /// The latest begin event of the same query on the same server, process and protocol that
        /// is not later than the given timestamp; null when there is none.
        /// </summary>
        public Task<TempBeginQuery> FindMatchAsync(int serverId, long? processId, string protocolId,
            long queryHash, DateTime timestampUtc, CancellationToken cancel)
        {
            return BuildQuery()
                .Where(x => x.ServerId == serverId && x.ProcessId == processId && x.ProtocolId == protocolId &&
                            x.QueryHash == queryHash && x.TimestampUtc <= timestampUtc)
                .OrderByDescending(x => x.TimestampUtc)
                .FirstOrDefaultAsync(cancel);
        }

        [Trace]
        public async Task<int> BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel)
        {
            var q = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = q.BatchDelete(tableName: nameof(TempBeginQuery), count: 1000, conditionSql: $@"
WHERE {q.QuoteColumn(nameof(TempBeginQuery.ServerId))} = @{nameof(serverId)}");
                cmd.AddParameter(nameof(serverId), serverId);
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }

        [Trace]
        public async Task<int> BulkDeleteOlderThan(TimeSpan age, CancellationToken cancellationToken)
        {
            var q = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = q.BatchDelete(tableName: nameof(TempBeginQuery), count: 1000, conditionSql: $@"
WHERE {q.QuoteColumn(nameof(TempBeginQuery.CreatedTimestampUtc))} < @olderThan");
                cmd.AddParameter("olderThan", Clock.Default.UtcNow - age);
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancellationToken);
            }
        }
    }
}
