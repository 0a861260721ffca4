/*
 * Calls a database procedure that aggregates processed gateway request-category journal entries,
 * then reports the latencies it hands back as metric deltas. One array-of-interval parameter goes
 * into the command and comes back out. Each returned interval becomes one RecordDelta call on the
 * injected metrics logger.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories;

using System.Data;
using System.Threading.Tasks;
using System.Threading;
using System;
using Npgsql;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
using Seldavex.PowerTools.Server.Data.Models;

public class GatewayRequestInitialLoadRequestCategoryJournalRepository : ManualQueryDbContextRepository<GatewayRequestInitialLoadRequestCategoryJournal, long>, IGatewayRequestInitialLoadRequestCategoryJournalRepository
{
    private readonly IMetricsLogger _metricsLogger;

    public GatewayRequestInitialLoadRequestCategoryJournalRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IMetricsLogger metricsLogger)
        : base(args, queryHelper)
    {
        _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
    }

    public async Task AggregateAndDeleteProcessedEntries(TimeSpan timeout, CancellationToken cancel)
    {
        const string Query = $"CALL aggregate_serverhealthaggregation(@latency)";

        using (var cmd = Session.CreateCommand())
        {
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = Query;
            // The timeout is truncated to whole seconds, so 90.7 seconds becomes 90.
            cmd.CommandTimeout = (int)timeout.TotalSeconds;

            // The parameter is InputOutput so that the procedure can replace the one-element array
            // with its own latency values.
            var latencyMetricsParam = new NpgsqlParameter("latency", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Interval) { Direction = ParameterDirection.InputOutput, Value = new TimeSpan[1] };

            cmd.Parameters.Add(latencyMetricsParam);

            await Session.ExecuteNonQueryAsync(cmd, cancel);

            var newLatencies = latencyMetricsParam.NpgsqlValue as TimeSpan[];

            // When the returned value is null or is not a TimeSpan array, no metric is recorded.
            if (newLatencies != null)
            {
                foreach (var newLatency in newLatencies)
                {
                    _metricsLogger.RecordDelta(DeltaTypeValue.V_InitialSession_RequestCategory_Latency, newLatency);
                }
            }
        }
    }
}
