using System;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    /// <summary>
    /// Changes a chart value (scaling, rounding); null stays null.
    /// </summary>
    public interface IScalarValueTransformer
    {
        Decimal? TransformValue(Decimal? value);
    }
}
