using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Repository for the hardware trigger states; bulk deletes go through raw batched commands
    /// rather than tracked entities.
    /// </summary>
    public class TempHardwareTriggerStateRepository : ManualQueryDbContextRepository<TempHardwareTriggerState, int>,
        ITempHardwareTriggerStateRepository
    {
        public TempHardwareTriggerStateRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper) : base(args, queryHelper)
        {
        }

        [NewRelic.Api.Agent.Trace]
        public async Task<int> BulkDeleteOlderThanAsync(DateTime olderThan, IProgress<ResultCountCommandProgress> progress,
            int commandTimeoutSeconds, CancellationToken cancel)
        {
            var helper = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandTimeout = commandTimeoutSeconds;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = helper.BatchDelete(nameof(TempHardwareTriggerState), 10_000, $"WHERE {helper.QuoteColumn(nameof(TempHardwareTriggerState.CreatedTimestampUtc))} < @limitTimestamp", nameof(TempHardwareTriggerState.Id));
                cmd.AddParameter("limitTimestamp", olderThan);
                return await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
            }
        }

        [NewRelic.Api.Agent.Trace]
        public async Task BulkDeleteByServerIdAsync(int serverId, CancellationToken cancel)
        {
            var helper = QueryHelper;
            using (var cmd = CreateBulkCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = helper.BatchDelete(nameof(TempHardwareTriggerState), 10_000, $"WHERE {helper.QuoteColumn(nameof(TempHardwareTriggerState.ServerId))} = @serverId", nameof(TempHardwareTriggerState.Id));
                cmd.AddParameter("serverId", serverId);
                await ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
            }
        }

        /// <summary>
        /// States whose hash, server and process all equal one of the keys. The database narrows
        /// by hash and server; the exact key match is made on the loaded rows.
        /// </summary>
        public async Task<List<TempHardwareTriggerState>> GetByKeysAsync(IEnumerable<HardwareTriggerStateKey> keys,
            ISorter<TempHardwareTriggerState> orderBy = null,
            params Func<IQueryable<TempHardwareTriggerState>, IQueryable<TempHardwareTriggerState>>[] eagerLoading)
        {
            var keyList = keys.ToList();
            var hashes = keyList.Select(k => k.TriggerHash).Distinct().ToList();
            var serverIds = keyList.Select(k => k.ServerId).Distinct().ToList();
            var query = BuildQuery(eagerLoading).Where(x => hashes.Contains(x.TriggerHash) && serverIds.Contains(x.ServerId));
            return (await GetResults(query, orderBy).ToListAsync())
                .Where(x => keyList.Any(k => k.Equals(x.DeserializedKey)))
                .ToList();
        }
    }
}
