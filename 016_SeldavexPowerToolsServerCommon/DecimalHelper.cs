namespace Seldavex.PowerTools.Server.Common
{
    public static class DecimalHelper
    {
        /// <summary>The smaller of the two values; a null value is ignored (null only when both are).</summary>
        public static decimal? NullableMin(decimal? a, decimal? b)
            => a.HasValue && b.HasValue ? (a.Value < b.Value ? a : b) : a ?? b;

        /// <summary>The greater of the two values; a null value is ignored (null only when both are).</summary>
        public static decimal? NullableMax(decimal? a, decimal? b)
            => a.HasValue && b.HasValue ? (a.Value > b.Value ? a : b) : a ?? b;
    }
}
