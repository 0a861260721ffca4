/*
 * Labels values with a chosen unit of measure and leaves them unchanged. The data transfer rate
 * factory falls back to the shared BitsPerSecond instance.
 */
using System;

using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    public class IdentityScalarValueScaler : IScalarValueScaler, IScalarValueTransformer
    {
        public static IdentityScalarValueScaler BitsPerSecond { get; } = new IdentityScalarValueScaler(UnitOfMeasure.BitsPerSecond);

        public IdentityScalarValueScaler(UnitOfMeasure unitOfMeasure) {
            TargetUnitOfMeasure = unitOfMeasure;
        }

        public UnitOfMeasure TargetUnitOfMeasure { get; }

        /// <summary>
        /// Returns the input as given, including null.
        /// </summary>
        public Decimal? TransformValue(Decimal? value) => value;
    }
}
