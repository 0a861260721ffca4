namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    /// <summary>
    /// Represents a factory that always returns a singular identity scaler for a given range stats.
    /// </summary>
    public class IdentityScalarValueScalerFactory : ScalarValueScalerFactory
    {
        private readonly IScalarValueScaler _scaler;

        public IdentityScalarValueScalerFactory(IScalarValueScaler scaler)
        {
            _scaler = scaler;
        }

        public override IScalarValueScaler Create(ScalarValueRangeStats rangeStats)
        {
            return _scaler;
        }
    }

}
