/*
 * Base for factories that pick a scaler from range stats. KilobytesToGigabytes returns the same
 * kilobytes-to-gigabytes scaler whatever the stats.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    public abstract class ScalarValueScalerFactory
    {
        public static ScalarValueScalerFactory KilobytesToGigabytes { get; } = new IdentityScalarValueScalerFactory(KilobytesToGigabytesScaler.Instance);
        
        public abstract IScalarValueScaler Create(ScalarValueRangeStats rangeStats);
    }
}
