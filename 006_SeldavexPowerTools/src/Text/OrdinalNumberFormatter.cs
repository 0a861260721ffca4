/*
 * English ordinal suffixes are added under the "ord" code. Integer text is parsed to long,
 * formatted with the sub-format (default G, lowercased to g) and followed by st, nd, rd or th.
 * Fraction text keeps its own characters and gets the denominator's suffix plus a plural s.
 * Anything else throws FormatException. A single shared instance comes from GetFormatter.
 */
namespace Seldavex.PowerTools.Text
{
    using System;

    public class OrdinalNumberFormatter : BaseFormatter
    {
        protected override string FormatCode { get; } = "ord";

        private const string DEFAULT_SUB_FORMAT_CODE = "G";

        private static OrdinalNumberFormatter _singleton;

        /// <summary>
        /// gets the singleton
        /// </summary>
        /// <returns></returns>
        public static OrdinalNumberFormatter GetFormatter() {
          
          
            if (_singleton == null)
            {
               _singleton = new OrdinalNumberFormatter();
            }

            return _singleton;
        }

        /// <summary>
        /// Last two digits of 11 to 13 take th; otherwise the last digit picks the suffix: 112
        /// gives th, 101 gives st, 23 gives rd.
        /// </summary>
        private string GetSuffix(long value) {

        var remainder = value % 100;

        // handle the 'teens
        if (remainder >= 11 && remainder <= 13) {
            return "th";
        }

        remainder = remainder % 10;

        switch (remainder) {
            case 1:
                return "st";
            case 2:
                return "nd";
            case 3:
                return "rd";
        }

        return "th";
        }

        protected override string Format(object argToBeFormatted, string formatString) {
        
            if (argToBeFormatted == null) {
                return string.Empty;
            }
            
            string valueString = argToBeFormatted?.ToString() ?? string.Empty;

            if (valueString.IsFraction()) // check for string representation of fraction
            {
                var fraction = Fraction.Parse(valueString);

                var fmtDenominatorSuffix = GetSuffix(fraction.Denominator);

                // A numerator other than 1 adds s, so "3/4" becomes "3/4ths" and "1/4" becomes
                // "1/4th"; the sub-format is not used on this path.
                var fmtNumeratorPlural = fraction.Numerator != 1 ? "s" : string.Empty;

                return $"{valueString}{fmtDenominatorSuffix}{fmtNumeratorPlural}";
            }

            if (valueString.IsInt())
            {
                var value = long.Parse(valueString);

                string subFormat = GetSubFormatCode(formatString, DEFAULT_SUB_FORMAT_CODE);

                string fmtSuffix = GetSuffix(value);

                return string.Format($"{{0:{subFormat}}}{{1}}", value, fmtSuffix);
            }

          throw new FormatException("OrdinalNumberFormatter only supports fraction and integer values");        
        }
    }
}
