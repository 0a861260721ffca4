/*
 * Converts bits-per-second values to megabits per second through one shared instance; the private
 * constructor blocks other instances.
 */
using System;

using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    public class BitsPerSecondToMegabitsPerSecondScaler : IScalarValueScaler, IScalarValueTransformer
    {
        public static BitsPerSecondToMegabitsPerSecondScaler Instance { get; } = new BitsPerSecondToMegabitsPerSecondScaler();

        private BitsPerSecondToMegabitsPerSecondScaler()
        {
        }

        public UnitOfMeasure TargetUnitOfMeasure => UnitOfMeasure.MegabitsPerSecond;

        public Decimal? TransformValue(Decimal? value)
        {
            if(!value.HasValue) {
                return default;
            }

            // Divides by 1000 twice, so 3,000,000 bps becomes 3 Mbps. A null input returns null.
            return value.Value / 1000m / 1000m;
        }
    }
}
