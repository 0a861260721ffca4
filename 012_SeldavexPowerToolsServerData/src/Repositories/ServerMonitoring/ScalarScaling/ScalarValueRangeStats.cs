using System;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    /// <summary>
    /// Represents range states for a series.
    /// </summary>
    public class ScalarValueRangeStats
    {
        /// <summary>
        /// Throws when max is below min. MinValue and MaxValue fold in 0 only when ContainsZero is
        /// set.
        /// </summary>
        public ScalarValueRangeStats(
            decimal minNonZeroValue,
            decimal maxNonZeroValue,
            bool containsZero
        ) {
            if(maxNonZeroValue < minNonZeroValue) {
                throw new ArgumentOutOfRangeException(
                    nameof(maxNonZeroValue),
                    maxNonZeroValue,
                    $"{nameof(maxNonZeroValue)} must be greater than or equal to the {nameof(minNonZeroValue)}."
                );
            }

            this.MinNonZeroValue = minNonZeroValue;
            this.MaxNonZeroValue = maxNonZeroValue;
            this.ContainsZero = containsZero;

            if(ContainsZero) {
                // For positive series this makes MinValue 0 and leaves MaxValue at the non-zero
                // maximum.
                this.MinValue = Math.Min(0, minNonZeroValue);
                this.MaxValue = Math.Max(0, maxNonZeroValue);
            }
            else {
                this.MinValue = this.MinNonZeroValue;
                this.MaxValue = this.MaxNonZeroValue;
            }
        }

        /// <summary>
        /// The smallest non-zero value in the series.
        /// </summary>
        public Decimal MinNonZeroValue { get; }

        /// <summary>
        /// The greatest value in the series.
        /// </summary>
        public Decimal MaxNonZeroValue { get; }

        /// <summary>
        /// A flag indicating if the series contains zero values.
        /// </summary>
        public bool ContainsZero { get; }

        /// <summary>
        /// These are the range including any zero, whereas the NonZero properties exclude it.
        /// </summary>
        public Decimal MinValue { get; }
        public Decimal MaxValue { get; }

        public override String ToString()
        {
            return $"Min (non-zero): {this.MinNonZeroValue}{Environment.NewLine}Max (non-zero): {this.MaxNonZeroValue}{Environment.NewLine}Contains zero value: {this.ContainsZero}";
        }
    }
}
