/*
 * To reason about scaling, we adopt the following pseudo-syntax and semantics:
 * 
 *          scale( rangeStats )             - the set of all possible scaling that could be returned for a range stats
 *          scale( rangeStats ).batchValue  - the unit-of-measure the batch should have
 *          
 *          findRange( value )              - find the decimal range (e.g., 1-10, 10-100, etc.) a value falls into
 * 
 * For data transfer rates, we define the units of interest as BitsPerSecond, KilobitsPerSecond, MegabitsPerSecond,
 * and GigabitsPerSecond. The method to convert a data transfer rate is relatively straight forward:
 * 
 *          transform( BitsPerSecond, KilobitsPerSecond ) = value / 1000
 *          transform( BitsPerSecond, MegabitsPerSecond)  = value / (1000 * 1000)
 *          transform( BitsPerSecond, GigabitsPerSecond)  = value / (1000 * 1000 * 1000)
 * 
 * Conceptually, the intent of the following scaling logic is to always scale to a base-1 whole number between
 * 100 and 100000. The existing implementations will scale to a larger scale when there is rounding at a small
 * scale. A more concise implementation would be to calculate the second-highest rounding value, but this
 * implementation offers clearer indication of the scaling behavior.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    /// <summary>
    /// Represents scaling for a data transfer rate values (e.g., bytes per second).
    /// </summary>
    public class DataTransferRateScalerFactory : ScalarValueScalerFactory
    {
        public static DataTransferRateScalerFactory Instance { get; } = new DataTransferRateScalerFactory();

        /// <summary>
        /// The level of rounding precision we assume is acceptable without requiring scaling up.
        /// </summary>
        public static readonly decimal AssumedRoundingPrecision = 100m;

        private DataTransferRateScalerFactory()
        {
        }

        /* 
            * Scaling strategy:
            * 
            * Goal is to scale to a number with a non-zero integer with a base of 1 where possible.
            * 
            * For now, we assume a precision of 100 seconds. E.G., .005 MB data transfer rates would 
            * not round, so we don't allow scaling to smaller than megabits. This will 
            * enable a single value of .5MB/s to round.
            */
        /* 
            * Example 1:
            * 
            * [1000, 10001]
            * 
            * Need to identify the highest value above zero that will round. Candidate values are:
            * 
            * - .1 gbps   -> 100, buckets into [100,1000]
            * - 1.2 mbps  -> 1.2, does not round due to kbps having multiple possibilities of rounding
            * - 1000 kbps -> 1000, buckets into [1000, 10000]
            * 
            * 100 is selected as it has a base of 1 with the smallest factorial. Mbps is used as the first
            * significant leaf that can rounds to a non-fractional value. See scaling value (in units of
            * bps) for each iteration
            */
        /* 
            * Example 3:
            * 
            * [10,000]
            * 
            * Foreach candidate:
            * - gbps -> 10,000 => ends up with [100,000) result which is too large
            * - mbps -> 10,000 => ends up with [10000, 100,000~] results
            * - kbps -> 10,000 determine that no scaling is needed, return bps unscaled
            */
        /* 
            * Example 4:
            * 
            * [1,10,089]
            * 
            * Foreach candidate:
            * - gbps -> 100 
            * - mbps -> 10 
            * - kbps -> 1 (stop since kbps)
            */
        /* 
            * Example 5:
            * 
            * [1e12]
            * 
            * Foreach candidate:
            * - .1 gbps
            * - 100 mbps
            * - 10000 kbps
            * - bps
            * 
            * Example 6:
            * 
            * [100000]
            * 
            * Scenario
            * - Original max 100000: 
            * - End Max 10000000:
            * Could be a range of 100,000,000 - 999,999,999, so cannot base-1 round to gbps
            * Candidate - mbps
            * */
        public override IScalarValueScaler Create(ScalarValueRangeStats rangeStats)
        {
            // Scalers are ordered from largest unit to smallest, and the first one that yields at
            // least 1 wins, so reordering _scaling changes the unit chosen.
            var scalersToConsider = _scaling;
            var batchMax = 1;
            // The smallest non-zero value decides the unit, so it is the small values that must
            // still read as whole numbers after scaling.
            var maxToConsider = rangeStats.MinNonZeroValue;
            // MaxValue is 0 when nothing was observed, so the cutoff is 0 and no bump happens.
            var cutoff = rangeStats.MaxValue / 100m;

            // Bump up to a higher range (e.g., kbps -> mbps)
            if(cutoff > rangeStats.MinNonZeroValue) {
                // When the values span more than a factor of 100, the minimum is raised by 100 so
                // a larger unit can be picked. For example, min 1000 and max 1,000,000 test
                // 100,000 bps, which selects kbps (100) instead of the unit the minimum alone
                // would pick.
                maxToConsider = rangeStats.MinNonZeroValue * 100;
            }

            foreach(var scaler in scalersToConsider) {
                var transformedValue = scaler.TransformValue(maxToConsider);
                // A transformed value of at least 1 means the test value is a whole unit or more
                // at this scale.
                if(transformedValue >= batchMax) {
                    return scaler;
                }
            }

            // Reached when the test value is below 1000 bps, or when it is 0 because only zeros or
            // nothing were observed. In those cases values stay in bits per second.
            return IdentityScalarValueScaler.BitsPerSecond;
        }

        private static readonly IScalarValueScaler[] _scaling =
        {
            BitsPerSecondToGigabitsPerSecondScaler.Instance,
            BitsPerSecondToMegabitsPerSecondScaler.Instance,
            BitsPerSecondToKilobitsPerSecondScaler.Instance
        };
    }
}
