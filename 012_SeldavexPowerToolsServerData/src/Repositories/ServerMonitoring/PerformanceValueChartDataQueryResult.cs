/*
 * Collects chart points for one time window as a flat series plus one series per process type,
 * rescales their scalar values in place, then snapshots the per-type series into an immutable
 * dictionary. Callers add ticks through the two Add methods, then call ScaleScalarValues, then
 * FinalizeResult. ValuesOverTime is a live read-only view of the flat list.
 * ValuesOverTimeByProcessType stays empty until FinalizeResult runs, and ticks added after that
 * call are not in the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Seldavex.PowerTools.Linq;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class PerformanceValueChartDataQueryResult
    {
        private readonly TimeSpan _timeWindowSpan;
        private          List<ValuesOverTimeTick> _valuesOverTime;
        private readonly Dictionary<TableauProcessType, List<ValuesOverTimeTick>> _valuesOverTimeByProcessType;

        public PerformanceValueChartDataQueryResult(DateRange timeWindow, ISet<TableauProcessType> processTypes)
        {
            if (processTypes == null)
                throw new ArgumentNullException(nameof(processTypes));

            TimeWindow = timeWindow;
            // The span must be strictly positive, so a window from 10:00 to 10:00 (span zero) or
            // one ending before it starts is rejected below.
            _timeWindowSpan = timeWindow.EndDate.Subtract(timeWindow.StartDate);

            if (_timeWindowSpan <= TimeSpan.Zero)
                throw new ArgumentException("Time window must be greater than zero.", nameof(timeWindow));

            _valuesOverTime = new List<ValuesOverTimeTick>();
            // AsReadOnly wraps the list rather than copying it, so ticks added later appear
            // through ValuesOverTime.
            ValuesOverTime  = _valuesOverTime.AsReadOnly();

            // The per-type keys are fixed here; an empty set means no per-type series exist.
            _valuesOverTimeByProcessType = processTypes.ToDictionary(x => x, _ => new List<ValuesOverTimeTick>());
        }

        public DateRange TimeWindow { get; }

        public IScalarValueScaler ScalarValueScaler { get; private set; }

        public IReadOnlyList<ValuesOverTimeTick> ValuesOverTime { get; }

        /// <summary>
        /// Holds the empty dictionary until FinalizeResult replaces it.
        /// </summary>
        public IImmutableDictionary<TableauProcessType, IImmutableList<ValuesOverTimeTick>> ValuesOverTimeByProcessType { get; private set; } = ImmutableDictionary<TableauProcessType, IImmutableList<ValuesOverTimeTick>>.Empty;

        public void AddValueTick(DateTime startTime, decimal? scalarValue, decimal? percentage, int? serverId, int? hardwareIndex)
        {
            _valuesOverTime.Add(new ValuesOverTimeTick(startTime, scalarValue, percentage, serverId, hardwareIndex));
        }

        public void AddValuesOverTimeByProcessTypeTick(DateTime startTime, decimal? value, decimal? percentage, int? serverId, int? hardwareIndex, TableauProcessType processType)
        {
            var valueTick = new ValuesOverTimeTick(startTime, value, percentage, serverId, hardwareIndex);

            // The dictionary indexer throws KeyNotFoundException for a process type that was not
            // passed to the constructor.
            _valuesOverTimeByProcessType[processType].Add(valueTick);
        }

        public void ScaleScalarValues(IScalarValueScaler scaler, int roundingDigits)
        {
            ScalarValueScaler = scaler;

            // Combines the supplied scaler with rounding to roundingDigits into a single
            // transformer, so each tick is transformed in one pass.
            AggregateScalarValueTransformer transformer = new AggregateScalarValueTransformer(scaler, new ScalarValueRoundingTransformer(roundingDigits));

            // Changes only ScalarValue, and does it in place; Percentage is untouched. Calling
            // this method twice transforms the values twice.
            _valuesOverTime.ForAll(x => x.ApplyTransformation(transformer));
            _valuesOverTimeByProcessType.Values.SelectMany(x => x).ForAll(x => x.ApplyTransformation(transformer));
        }

        public void FinalizeResult()
        {
            // Copies each list into an ImmutableList, but the tick objects are shared. A later
            // ScaleScalarValues still changes the snapshot's values, while ticks added later are
            // left out.
            ValuesOverTimeByProcessType = _valuesOverTimeByProcessType.ToImmutableDictionary(x => x.Key, x => (IImmutableList<ValuesOverTimeTick>) x.Value.ToImmutableList());
        }

        /// <summary>
        /// One chart point; of its properties, only ScalarValue can change after construction,
        /// through ApplyTransformation.
        /// </summary>
        public sealed class ValuesOverTimeTick
        {
            public ValuesOverTimeTick(DateTime timestamp, decimal? scalarValue, decimal? percentage, int? serverId, int? hardwareIndex)
            {
                Timestamp     = timestamp;
                ScalarValue   = scalarValue;
                Percentage    = percentage;
                ServerId      = serverId;
                HardwareIndex = hardwareIndex;
            }

            public DateTime Timestamp { get; }

            public decimal? ScalarValue { get; private set; }

            public decimal? Percentage { get; }

            public int? ServerId { get; }

            public int? HardwareIndex { get; }

            public void ApplyTransformation(IScalarValueTransformer transformer)
            {
                // Replaces the stored value with the transformer's output, so repeated calls
                // compound.
                ScalarValue = transformer.TransformValue(ScalarValue);
            }

            public override string ToString()
            {
                return $"{Timestamp}, Server ID: {ServerId}, Hardware Index: {HardwareIndex}, Scalar Value: {ScalarValue}, Percentage: {Percentage}";
            }
        }
    }
}
