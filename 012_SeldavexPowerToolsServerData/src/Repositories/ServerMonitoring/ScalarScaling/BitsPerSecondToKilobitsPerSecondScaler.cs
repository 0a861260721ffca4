/*
 * Converts bits-per-second values to kilobits per second through one shared instance; the private
 * constructor blocks other instances.
 */
using System;

using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    public class BitsPerSecondToKilobitsPerSecondScaler : IScalarValueScaler, IScalarValueTransformer
    {
        public static BitsPerSecondToKilobitsPerSecondScaler Instance { get; } = new BitsPerSecondToKilobitsPerSecondScaler();

        private BitsPerSecondToKilobitsPerSecondScaler()
        {
        }

        public UnitOfMeasure TargetUnitOfMeasure => UnitOfMeasure.KilobitsPerSecond;

        public Decimal? TransformValue(Decimal? value)
        {
            if(!value.HasValue) {
                return default;
            }

            // Uses a decimal factor of 1000, not 1024, so 4500 bps becomes 4.5 kbps. A null input
            // returns null.
            return value.Value / 1000m;
        }
    }
}
