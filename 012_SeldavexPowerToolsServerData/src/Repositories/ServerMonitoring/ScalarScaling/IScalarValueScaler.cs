using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    /// <summary>
    /// Scales chart values into the unit it names.
    /// </summary>
    public interface IScalarValueScaler : IScalarValueTransformer
    {
        UnitOfMeasure TargetUnitOfMeasure { get; }
    }
}
