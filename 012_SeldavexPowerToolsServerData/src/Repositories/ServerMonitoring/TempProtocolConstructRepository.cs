/*
 * Manages the TempProtocolConstruct table. One method loads rows whose process id, protocol id and
 * server all match the given sets through the context query. Two methods remove rows with raw SQL
 * built by the query helper, in batches of up to 1000, either by creation time or by server. Both
 * delete methods build one text command and return the count from
 * ExecuteResultCountCommandUntilZeroResultsAsync.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using NewRelic.Api.Agent;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class TempProtocolConstructRepository : ManualQueryDbContextRepository<TempProtocolConstruct, int>,
        ITempProtocolConstructRepository
    {
        public TempProtocolConstructRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {
        }

        public Task<List<TempProtocolConstruct>> GetWhereIdentifiersInAsync(ICollection<long?> processIds,
            ICollection<string> protocolIds, int serverId, CancellationToken cancel)
        {
            // A row matches only when its ProcessId is non-null and in processIds, its ProtocolId
            // is in protocolIds, and its ServerId equals serverId, so an empty collection yields
            // no rows.
            return BuildQuery()
                .Where(x => processIds.Contains(x.ProcessId) && x.ProcessId != null &&
                            protocolIds.Contains(x.ProtocolId) && x.ServerId == serverId)
                .ToListAsync(cancel);
        }

        [Trace]
        public async Task<int> BulkDeleteOlderThan(System.DateTime olderThan, CancellationToken cancellationToken)
        {
            var q = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                // The cutoff is bound as the @olderThan parameter, whose name comes from the
                // argument, so the SQL reference and the AddParameter call must keep the same
                // name. Only rows strictly older than the cutoff match.
                cmd.CommandText = q.BatchDelete(tableName: nameof(TempProtocolConstruct), count: 1000, conditionSql: $@"
WHERE {q.QuoteColumn("CreatedTimestampUtc")} < @{nameof(olderThan)}");
                cmd.AddParameter(nameof(olderThan), olderThan);
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancellationToken);
            }
        }

        [Trace]
        public async Task<int> BulkDeleteByServerIdAsync(int serverId, CancellationToken cancellationToken)
        {
            var q = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                // serverId is an int formatted straight into the SQL text, so no parameter is
                // added for it.
                cmd.CommandText = q.BatchDelete(tableName: nameof(TempProtocolConstruct), count: 1000, conditionSql: $@"
WHERE {q.QuoteColumn("ServerId")} = {serverId}");
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancellationToken);
            }
        }
    }
}
