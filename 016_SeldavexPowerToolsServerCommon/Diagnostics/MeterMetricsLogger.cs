using System;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Diagnostics
{
    /// <summary>
    /// Records the application's metrics on the <see cref="METER_NAME"/> meter, which OpenTelemetry exports when metrics are
    /// on (the <c>metrics:otel:enabled</c> setting, or its environment variable).
    /// </summary>
    public sealed class MeterMetricsLogger : IMetricsLogger, IDisposable
    {
        public const string METER_NAME = "Seldavex.PowerTools.Server";

        private readonly IRmtApplicationSettings _settings;
        private readonly Meter _meter = new Meter(METER_NAME);
        private readonly Histogram<double> _deltas;
        private readonly Counter<long> _vizQLSessionRowsInserted;
        private readonly Counter<long> _lockSessionMisses;
        private readonly Counter<long> _transactions;
        private readonly Counter<long> _logPolls;
        private readonly Histogram<double> _logPollDuration;
        private readonly Histogram<double> _logPollRoutingDuration;
        private readonly Counter<long> _logBytesRead;
        private readonly Counter<long> _logLinesRead;

        public MeterMetricsLogger(IRmtApplicationSettings settings)
        {
            _settings = settings;
            _deltas = _meter.CreateHistogram<double>("pts.delta", "ms", "Latencies by delta type.");
            _vizQLSessionRowsInserted = _meter.CreateCounter<long>("pts.vizql_session.rows_inserted", description: "VizQL session rows inserted, by session type.");
            _lockSessionMisses = _meter.CreateCounter<long>("pts.vizql_log_parser.lock_session_misses", description: "Lock session lines without a matching session.");
            _transactions = _meter.CreateCounter<long>("pts.transactions", description: "Units of work started, by name.");
            _logPolls = _meter.CreateCounter<long>("pts.log_poller.polls", description: "Passes over log files begun, by log generator.");
            _logPollDuration = _meter.CreateHistogram<double>("pts.log_poller.duration", "ms", "Duration of a pass over a log file.");
            _logPollRoutingDuration = _meter.CreateHistogram<double>("pts.log_poller.routing_duration", "ms", "Time a pass spent routing messages.");
            _logBytesRead = _meter.CreateCounter<long>("pts.log_poller.bytes_read", "By", "Log bytes read, by log generator.");
            _logLinesRead = _meter.CreateCounter<long>("pts.log_poller.lines_read", description: "Log lines read, by log generator.");
        }

        public bool IsEnabled() => HostingEnvironmentHelper.IsOtelMetricsEnabledViaEnvironmentVariable() || _settings?.Metrics?.Otel?.Enabled == true;

        public void RecordDelta(DeltaTypeValue type, TimeSpan delta)
        {
            if (IsEnabled())
            {
                _deltas.Record(delta.TotalMilliseconds, new KeyValuePair<string, object>("delta_type", type.ToString()));
            }
        }

        public void IncrementTotalVizQLSessionRowsInserted(VizQLSessionType sessionType, int count)
        {
            if (IsEnabled())
            {
                _vizQLSessionRowsInserted.Add(count, new KeyValuePair<string, object>("session_type", sessionType.ToString()));
            }
        }

        public void IncrementTotalVizQLLogParserLockSessionMisses()
        {
            if (IsEnabled())
            {
                _lockSessionMisses.Add(1);
            }
        }

        public void RecordLogPollerStarted(LogGenerator generator, string fileName)
        {
            if (IsEnabled())
            {
                _logPolls.Add(1, new KeyValuePair<string, object>("generator", generator.ToString()));
            }
        }

        public void RecordLogPollerCompleted(LogGenerator generator, TimeSpan totalTime, TimeSpan routingTime, ulong totalBytesRead, ulong totalLinesRead)
        {
            if (!IsEnabled())
            {
                return;
            }
            var tag = new KeyValuePair<string, object>("generator", generator.ToString());
            _logPollDuration.Record(totalTime.TotalMilliseconds, tag);
            _logPollRoutingDuration.Record(routingTime.TotalMilliseconds, tag);
            _logBytesRead.Add((long)totalBytesRead, tag);
            _logLinesRead.Add((long)totalLinesRead, tag);
        }

        public void StartPollingTransaction(ProcessorTypeValue processorType) => CountTransaction("Polling/" + processorType);

        public void StartCollectSeldavexProcessesTransaction() => CountTransaction("CollectSeldavexProcesses");

        public void StartCollectSystemSpecsTransaction() => CountTransaction("CollectSystemSpecs");

        private void CountTransaction(string name)
        {
            if (IsEnabled())
            {
                _transactions.Add(1, new KeyValuePair<string, object>("transaction", name));
            }
        }

        public void Dispose() => _meter.Dispose();
    }
}
