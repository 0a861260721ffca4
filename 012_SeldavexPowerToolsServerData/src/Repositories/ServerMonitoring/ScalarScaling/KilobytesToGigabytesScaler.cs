/*
 * Converts kilobyte values to gigabytes with binary factors.
 * ScalarValueScalerFactory.KilobytesToGigabytes hands out this shared instance.
 */
using System;

using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    public class KilobytesToGigabytesScaler : IScalarValueScaler, IScalarValueTransformer
    {
        public static KilobytesToGigabytesScaler Instance { get; } = new KilobytesToGigabytesScaler();
        
        private KilobytesToGigabytesScaler() { }

        public UnitOfMeasure TargetUnitOfMeasure => UnitOfMeasure.Gigabytes;

        public Decimal? TransformValue(Decimal? value)
        {
            if(!value.HasValue) {
                return default;
            }

            // Two divisions by 1024, so 1,048,576 KB becomes 1 GB. A null input returns null.
            return value.Value / 1024m / 1024m;
        }
    }
}
