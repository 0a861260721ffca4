using System;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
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
        /// Names the current unit of work as one poll of the given performance collector.
        /// </summary>
        void StartPollingTransaction(ProcessorTypeValue processorType);

        void StartCollectSeldavexProcessesTransaction();

        void StartCollectSystemSpecsTransaction();
    }
}
