using System;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Common.Diagnostics
{
    /// <summary>
    /// Records the application's own metrics.
    /// </summary>
    public interface IMetricsLogger
    {
        /// <summary>
        /// False when metrics are off, so callers can skip gathering values.
        /// </summary>
        bool IsEnabled();

        void RecordDelta(DeltaTypeValue type, TimeSpan delta);

        void IncrementTotalVizQLSessionRowsInserted(VizQLSessionType sessionType, int count);

        void IncrementTotalVizQLLogParserLockSessionMisses();

        /// <summary>
        /// A pass over one log file begins.
        /// </summary>
        void RecordLogPollerStarted(LogGenerator generator, string fileName);

        /// <summary>
        /// A pass over a log file ended: how long it took, how much of that went to routing the messages, and what it read.
        /// </summary>
        void RecordLogPollerCompleted(LogGenerator generator, TimeSpan totalTime, TimeSpan routingTime, ulong totalBytesRead, ulong totalLinesRead);

        /// <summary>
        /// Names the current unit of work as one poll of the given performance collector.
        /// </summary>
        void StartPollingTransaction(ProcessorTypeValue processorType);

        void StartCollectSeldavexProcessesTransaction();

        void StartCollectSystemSpecsTransaction();
    }
}
