/*
 * Immutable record of one performance sample: a timestamp, a value type, an optional scalar, an
 * optional percentage, an optional hardware name and an optional process key. Instances come from
 * FromScalar or FromPercentage, which differ only in which value is required, and
 * AppendPerformanceLogMessage renders the colon-separated line written to the performance log.
 */
using System;
using System.Text;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// Performance log item
    /// </summary>
    public struct PerformanceLogItem
    {
        /// <summary>
        /// "O" is the round-trip ISO 8601 format, keeping full precision and the DateTime kind in
        /// the text.
        /// </summary>
        internal const string TIMESTAMP_FORMAT = "O";

        public readonly DateTime CollectionTime;
        public readonly PerformanceValueType PerformanceValueType;
        public readonly decimal? ScalarValue;
        public readonly decimal? Percentage;
        public readonly string HardwareName;
        public readonly SeldavexProcessKey? SeldavexProcess;

        private PerformanceLogItem(DateTime collectionTime, PerformanceValueType type,
            decimal? value, decimal? percentage, string hardwareName, ISeldavexProcessKey seldavexProcess)
        {
            CollectionTime = collectionTime;
            PerformanceValueType = type;
            ScalarValue = value;
            Percentage = percentage;
            HardwareName = hardwareName;
            // Any ISeldavexProcessKey is converted into a SeldavexProcessKey value through its
            // constructor; null leaves the field without a value.
            SeldavexProcess = seldavexProcess == null
                ? (SeldavexProcessKey? )null
                : new SeldavexProcessKey(seldavexProcess);
        }

        public PerformanceLogItem CopyWithNewTimestamp(DateTime collectionTime)
        {
            // Every field but the timestamp is kept; the sink uses this to repeat an item for each
            // missed poll time.
            return new PerformanceLogItem(collectionTime, PerformanceValueType,
                ScalarValue, Percentage, HardwareName, SeldavexProcess);
        }

        public static PerformanceLogItem FromScalar(DateTime collectionTime, PerformanceValueType type, decimal value,
            decimal? percentage = null, string hardwareName = null, ISeldavexProcessKey seldavexProcess = null)
        {
            return new PerformanceLogItem(collectionTime, type, value, percentage, hardwareName, seldavexProcess);
        }

        public static PerformanceLogItem FromPercentage(DateTime collectionTime, PerformanceValueType type,
            decimal percentage, decimal? scalar = null, string hardwareName = null, ISeldavexProcessKey seldavexProcess = null)
        {
            return new PerformanceLogItem(collectionTime, type, scalar, percentage, hardwareName, seldavexProcess);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            AppendPerformanceLogMessage(sb);
            return sb.ToString();
        }

        /// <summary>
        /// Appends the Perf log message to the StringBuilder
        /// </summary>
        public void AppendPerformanceLogMessage(StringBuilder sb)
        {
            // Layout: timestamp, space, type, optional "/hardware", then ":scalar:percentage", and
            // ":type,index" only when a process is set. With hardware "sda", scalar 5 and no
            // percentage or process, everything after the type reads "/sda:5:"; both colons are
            // written even when a value is missing.
            sb.Append(CollectionTime.ToString(TIMESTAMP_FORMAT, PTCulture.Default));

            sb.Append(" ");
            sb.Append(PerformanceValueType);

            if (HardwareName != null)
            {
                sb.Append("/").Append(HardwareName);
            }
            sb.Append(":");

            if (ScalarValue.HasValue)
            {
                sb.Append(ScalarValue.Value.ToString(PTCulture.Default));
            }
            sb.Append(":");

            if (Percentage.HasValue)
            {
                sb.Append(Percentage.Value.ToString(PTCulture.Default));
            }

            if (SeldavexProcess.HasValue)
            {
                sb.Append(":");
                // The process type is written as its integer value, not its name.
                sb.Append((int)SeldavexProcess.Value.Type);
                sb.Append(",");
                sb.Append(SeldavexProcess.Value.Index);
            }
        }
    }
}
