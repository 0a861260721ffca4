/*
 * Holds fixed yellow and red thresholds, each a multiplier and an hour count, as static record
 * instances, with Latest naming the current set.
 */
namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    public record ExtractHealthSystemDefaultThreshold
    {
        /// <summary>
        /// Private, so instances come only from the static properties here or from `with` copies.
        /// </summary>
        private ExtractHealthSystemDefaultThreshold(int yellowMultiplier, int yellowHours, int redMultiplier, int redHours)
        {
            YellowMultiplier = yellowMultiplier;
            YellowHours = yellowHours;
            RedMultiplier = redMultiplier;
            RedHours = redHours;
        }

        public int YellowMultiplier { get; init; }

        public int YellowHours { get; init; }

        public int RedMultiplier { get; init; }

        public int RedHours { get; init; }

        public static ExtractHealthSystemDefaultThreshold Version1 { get; } = new ExtractHealthSystemDefaultThreshold(1, 2, 4, 4);

        /// <summary>
        /// Returns the same Version1 instance on every read.
        /// </summary>
        public static ExtractHealthSystemDefaultThreshold Latest 
        {
            get => Version1;
        }
    }
}
