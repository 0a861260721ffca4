/*
 * Runs maintenance on the session-level gateway request journal using raw commands on the
 * repository's database session. The aggregate method calls a stored procedure and passes a
 * one-element interval array as an in-out parameter. It then logs every interval the procedure
 * writes back as a latency metric. The delete method removes rows inserted before a cutoff. Both
 * methods turn their TimeSpan timeout into whole seconds for the command.
 */
using Seldavex.PowerTools.Server.Common.Diagnostics;
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Data.Repositories

{
    public class GatewayRequestSessionLevelJournalRepository : ManualQueryDbContextRepository<Models.GatewayRequestSessionLevelJournal, long>, IGatewayRequestSessionLevelJournalRepository
    {
        private readonly IMetricsLogger _metricsLogger;

        public GatewayRequestSessionLevelJournalRepository(IDbContextRepositoryArgs args, IQueryHelper queryHelper, IMetricsLogger metricsLogger) : base(args, queryHelper)
        {
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
        }

        public async Task AggregateAndDeleteProcessedEntriesAsync(TimeSpan timeout, CancellationToken cancel)
        {
            var bulkCommand = "CALL aggregate_gatewayrequestjournalentries_vizqlsessionsummary(@latency)";

            using (var cmd = Session.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = bulkCommand;
                // The cast truncates, so a 90.7-second timeout becomes 90. Anything under one
                // second becomes 0, which in ADO.NET means no time limit.
                cmd.CommandTimeout = (int)timeout.TotalSeconds;
                // Declared as interval[] with InputOutput so the procedure can replace the array;
                // the value read back after execution is what gets logged.
                var latencyMetricsParam = new Npgsql.NpgsqlParameter("latency", NpgsqlTypes.NpgsqlDbType.Array | NpgsqlTypes.NpgsqlDbType.Interval)
                {
                    Direction = System.Data.ParameterDirection.InputOutput,
                    Value = new TimeSpan[1]
                };
                cmd.Parameters.Add(latencyMetricsParam);

                await Session.ExecuteNonQueryAsync(cmd, cancel);

                foreach (TimeSpan ttlMillis in (TimeSpan[])latencyMetricsParam.NpgsqlValue)
                {
                    _metricsLogger.RecordDelta(DeltaTypeValue.VizQLSevenSessionSummaryAggregationLatency, ttlMillis);
                }
            }
        }

        public async Task DeleteEntriesOlderThanAsync(DateTime olderThan, TimeSpan timeout, CancellationToken cancel)
        {
            using (var cmd = Session.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                // The strict less-than keeps rows inserted exactly at olderThan, and the cutoff is
                // bound as a parameter rather than written into the SQL.
                cmd.CommandText = @"
                        DELETE FROM gatewayrequestsessionleveljournal j
                        where j.""InsertedAtUtc"" < @olderThan;";
                cmd.CommandTimeout = (int)timeout.TotalSeconds;
                cmd.AddParameter("olderThan", olderThan);
                await Session.ExecuteNonQueryAsync(cmd, cancel);
            }
        }
    }
}
