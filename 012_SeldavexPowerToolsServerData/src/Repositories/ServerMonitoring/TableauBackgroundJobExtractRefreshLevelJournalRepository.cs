/*
 * Calls the aggregate_extractrefreshsummary database procedure with an in-out interval array. The
 * procedure's latency values are then read back from that parameter, and each one is recorded
 * through the metrics logger as a delta. The timeout given by the caller becomes the command
 * timeout.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using NewRelic.Api.Agent;
using Npgsql;
using NpgsqlTypes;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries;



namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public class TableauBackgroundJobExtractRefreshLevelJournalRepository : ManualQueryDbContextRepository<TableauBackgroundJobExtractRefreshLevelJournal, Guid>, ITableauBackgroundJobExtractRefreshLevelJournalRepository
{
    private readonly IMetricsLogger _metricsLogger;

    public TableauBackgroundJobExtractRefreshLevelJournalRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IMetricsLogger metricsLogger) : base(args, queryHelper)
    {
        _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
    }

    public async Task AggregateAndDeleteProcessedEntries(TimeSpan timeout, CancellationToken cancel)
    {
        await using var cmd = Session.CreateCommand();
        cmd.CommandType = CommandType.Text;
        cmd.CommandText = "CALL aggregate_extractrefreshsummary(@latency)";
        // CommandTimeout takes whole seconds, so the cast drops any fraction: a 90.7 second
        // timeout becomes 90.
        cmd.CommandTimeout = (int)timeout.TotalSeconds;
        // The parameter is InputOutput, so the procedure's latency array is written back into it.
        // The one-element placeholder array gives it a typed value to send.
        var latencyParam = new NpgsqlParameter("latency", NpgsqlDbType.Array | NpgsqlDbType.Interval)
        {
            Direction = ParameterDirection.InputOutput,
            Value = new TimeSpan[1]
        };
        cmd.Parameters.Add(latencyParam);
        await Session.ExecuteNonQueryAsync(cmd, cancel);

        // The "as" cast yields null if the returned value is null or is not a TimeSpan array, and
        // then nothing is recorded.
        var latency = latencyParam.NpgsqlValue as TimeSpan[];
        if (latency == null)
        {
            return;
        }

        // Each element of the returned array produces its own metric delta.
        foreach (var item in latency)
        {
            _metricsLogger.RecordDelta(DeltaTypeValue.ExtractRefreshLevelDbJobCompletionToDbSumSaveLatency, item);
        }
    }
}
