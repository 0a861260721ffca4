using System;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    internal static class ValueTextExtensions
    {
        private static readonly Regex NumberRegex = new Regex(@"^[+-]?(?:\d+(?<dot>\.\d*)?|(?<dot>\.\d+))(?<exp>[eE][+-]?\d+)?$", RegexOptions.CultureInvariant);

        /// <summary>
        /// True for an XML number: optional sign, digits, optional fraction and exponent.
        /// <paramref name="isDecimal"/> tells whether it has a fraction or exponent.
        /// </summary>
        public static bool IsNumber(this string value, out bool isDecimal)
        {
            isDecimal = false;
            if (String.IsNullOrEmpty(value))
                return false;

            var match = NumberRegex.Match(value);
            if (!match.Success)
                return false;

            isDecimal = match.Groups["dot"].Success || match.Groups["exp"].Success;
            return true;
        }

        /// <summary>
        /// True when the value is missing or has no data type.
        /// </summary>
        public static bool IsNullOrNone(this SSValue value)
        {
            return value == null || value.DataType == SSDataType.None;
        }
    }
}
