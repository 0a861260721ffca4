/*
 * Rounds values to a fixed number of decimal places, set at construction, and passes null through.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    public class ScalarValueRoundingTransformer : IScalarValueTransformer
    {
        private readonly int _digits;

        public ScalarValueRoundingTransformer(int digits) {
            _digits = digits;
        }

        public Decimal? TransformValue(Decimal? value)
        {
            if(!value.HasValue) {
                return default;
            }

            // Decimal Math.Round uses banker's rounding by default, so with one digit 2.25 becomes
            // 2.2.
            return Math.Round(value.Value, _digits);
        }
    }
}
