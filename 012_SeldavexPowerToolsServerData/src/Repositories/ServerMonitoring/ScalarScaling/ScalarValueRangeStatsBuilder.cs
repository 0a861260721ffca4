/*
 * Tracks a running minimum and maximum of the non-zero values it observes, plus whether any zero
 * appeared. BuildStats turns these into ScalarValueRangeStats, so ObserveValue should be called
 * for every value in the series first.
 */
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    public class ScalarValueRangeStatsBuilder
    {
        private bool _zeroValueSeen = false;

        /// <summary>
        /// Both stay null until the first non-zero value arrives.
        /// </summary>
        private Decimal? _minValueGreaterThanZero;
        private Decimal? _maxValueGreaterThanZero;

        public void ObserveValue(Decimal? value) {
            // If no value observed, do nothing
            if(!value.HasValue) {
                return;
            }

            // If observed zero value, set that we've seen a zero and skip.
            if(value == 0) {
                _zeroValueSeen = true;
                return;
            }

            _minValueGreaterThanZero = Seldavex.PowerTools.Server.Common.DecimalHelper.NullableMin(value, _minValueGreaterThanZero);
            _maxValueGreaterThanZero = Seldavex.PowerTools.Server.Common.DecimalHelper.NullableMax(value, _maxValueGreaterThanZero);
        }

        /// <summary>
        /// If no non-zero value was seen, min and max both default to 0, giving a 0..0 range
        /// whether or not a zero was observed.
        /// </summary>
        public ScalarValueRangeStats BuildStats() {
            return new ScalarValueRangeStats(
                _minValueGreaterThanZero.GetValueOrDefault(),
                _maxValueGreaterThanZero.GetValueOrDefault(),
                _zeroValueSeen
            );
        }
    }
}
