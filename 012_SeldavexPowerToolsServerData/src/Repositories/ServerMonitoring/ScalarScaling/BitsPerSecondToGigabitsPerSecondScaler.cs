/*
 * Converts bits-per-second values to gigabits per second through one shared instance; the private
 * constructor blocks other instances.
 */
using System;

using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    public class BitsPerSecondToGigabitsPerSecondScaler : IScalarValueScaler, IScalarValueTransformer
    {
        public static BitsPerSecondToGigabitsPerSecondScaler Instance { get; } = new BitsPerSecondToGigabitsPerSecondScaler();

        private BitsPerSecondToGigabitsPerSecondScaler()
        {
        }

        public UnitOfMeasure TargetUnitOfMeasure => UnitOfMeasure.GigabitsPerSecond;

        public Decimal? TransformValue(Decimal? value)
        {
            if(!value.HasValue) {
                return default;
            }

            // Uses decimal factors of 1000, not 1024, so 2,500,000,000 bps becomes 2.5. A null
            // input returns null.
            return value.Value / 1000m / 1000m / 1000m;
        }
    }
}
