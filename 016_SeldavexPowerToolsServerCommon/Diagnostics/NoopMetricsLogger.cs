using System;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Diagnostics
{
    /// <summary>
    /// Metrics logger that records nothing; for code that runs before, or without, metrics.
    /// </summary>
    public sealed class NoopMetricsLogger : IMetricsLogger
    {
        public static NoopMetricsLogger Instance { get; } = new NoopMetricsLogger();

        private NoopMetricsLogger() { }

        public bool IsEnabled() => false;

        public void RecordDelta(DeltaTypeValue type, TimeSpan delta) { }

        public void IncrementTotalVizQLSessionRowsInserted(VizQLSessionType sessionType, int count) { }

        public void IncrementTotalVizQLLogParserLockSessionMisses() { }

        public void RecordLogPollerStarted(LogGenerator generator, string fileName) { }

        public void RecordLogPollerCompleted(LogGenerator generator, TimeSpan totalTime, TimeSpan routingTime, ulong totalBytesRead, ulong totalLinesRead) { }

        public void StartPollingTransaction(ProcessorTypeValue processorType) { }

        public void StartCollectSeldavexProcessesTransaction() { }

        public void StartCollectSystemSpecsTransaction() { }
    }
}
