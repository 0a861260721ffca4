/*
 * Byte counts are written under the "fs" code as a number plus a unit from B to TB, using
 * 1024-based divisors. A value goes to the largest unit whose pivot, half of that unit's divisor,
 * it exceeds. The sub-format after the colon, defaulting to f2, sets how the number is written.
 * GetFormatter returns one shared instance created on the first call.
 */
namespace Seldavex.PowerTools.Text
{
    using System;

    public class FileSizeFormatter : BaseFormatter
    {
        protected override string FormatCode { get; } = "fs";

        private const string DEFAULT_SUB_FORMAT_CODE = "f2";

        /// <summary>
        /// Each pivot is half its unit, so 600 bytes (over 512) becomes 600/1024 ≈ 0.59 and prints
        /// "0.59 KB", while 500 bytes stays "500.00 B".
        /// </summary>
        private static readonly decimal TERA_BYTE_PIVOT = 549_755_813_888.00m;

        private static readonly decimal GIGA_BYTE_PIVOT = 536_870_912.00m;

        private static readonly decimal MEGA_BYTE_PIVOT = 524_288.00m;

        private static readonly decimal KILO_BYTE_PIVOT = 512.00m;

        private static readonly decimal KILO_BYTE_DIVISOR = 1024.00m;

        private static readonly decimal MEGA_BYTE_DIVISOR = 1_048_576.00m;

        private static readonly decimal GIGA_BYTE_DIVISOR = 1_073_741_824.00m;

        private static readonly decimal TERA_BYTE_DIVISOR = 1_099_511_627_776.00m;

        private static FileSizeFormatter _singleton;

        /// <summary>
        ///     gets the singleton
        /// </summary>
        /// <returns></returns>
        public static FileSizeFormatter GetFormatter()
        {
            if (_singleton == null)
            {
                _singleton = new FileSizeFormatter();
            }

            return _singleton;
        }

        protected override string Format(object argToBeFormatted, string formatString)
        {
            string subFormat = GetSubFormatCode(formatString, DEFAULT_SUB_FORMAT_CODE);

            string formattedText = $"{{0:{subFormat}}} {{1}}";

            // The argument must be convertible by Convert.ToDecimal, and the sub-format must be a
            // valid decimal format string, or the call throws.
            decimal fileSize = Convert.ToDecimal(argToBeFormatted);

            if (fileSize > TERA_BYTE_PIVOT)
            {
                return string.Format(formattedText, fileSize / TERA_BYTE_DIVISOR, "TB");
            }

            if (fileSize > GIGA_BYTE_PIVOT)
            {
                return string.Format(formattedText, fileSize / GIGA_BYTE_DIVISOR, "GB");
            }

            if (fileSize > MEGA_BYTE_PIVOT)
            {
                return string.Format(formattedText, fileSize / MEGA_BYTE_DIVISOR, "MB");
            }

            if (fileSize > KILO_BYTE_PIVOT)
            {
                return string.Format(formattedText, fileSize / KILO_BYTE_DIVISOR, "KB");
            }

            return string.Format(formattedText, fileSize, "B");
        }
    }
}
