using System;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace Seldavex.PowerTools.Workbook.Parameters
{
    /// <summary>
    /// A decimal number of any precision: an integer mantissa and a count of decimal places, so values read
    /// from a file are written back with every digit they had.
    /// </summary>
    public readonly struct BigDecimal : IEquatable<BigDecimal>, IComparable<BigDecimal>
    {
        private readonly BigInteger _mantissa;
        private readonly int _scale;

        private BigDecimal(BigInteger mantissa, int scale)
        {
            // trailing zeros carry no value; dropping them gives one form per number
            while (scale > 0 && mantissa % 10 == 0)
            {
                mantissa /= 10;
                scale--;
            }

            _mantissa = mantissa;
            _scale = scale;
        }

        public static implicit operator BigDecimal(decimal value)
        {
            return Parse(value.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        public static implicit operator BigDecimal(long value)
        {
            return new BigDecimal(value, 0);
        }

        /// <summary>Reads "[-]digits[.digits][e[-]digits]" with the culture's decimal separator.</summary>
        public static BigDecimal Parse(string value, IFormatProvider provider)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));

            var format = NumberFormatInfo.GetInstance(provider);
            var text = value.Trim();
            int exponent = 0;
            int e = text.IndexOfAny(new[] { 'e', 'E' });
            if (e >= 0)
            {
                exponent = int.Parse(text.Substring(e + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
                text = text.Substring(0, e);
            }

            bool negative = text.StartsWith(format.NegativeSign, StringComparison.Ordinal);
            if (negative || text.StartsWith(format.PositiveSign, StringComparison.Ordinal))
            {
                text = text.Substring(negative ? format.NegativeSign.Length : format.PositiveSign.Length);
            }

            string integral = text;
            string fraction = string.Empty;
            int dot = text.IndexOf(format.NumberDecimalSeparator, StringComparison.Ordinal);
            if (dot >= 0)
            {
                integral = text.Substring(0, dot);
                fraction = text.Substring(dot + format.NumberDecimalSeparator.Length);
            }

            var digits = integral + fraction;
            if (digits.Length == 0 || !IsDigits(digits))
            {
                throw new FormatException("The value is not a decimal number: " + value);
            }

            var mantissa = BigInteger.Parse(digits, NumberStyles.None, CultureInfo.InvariantCulture);
            int scale = fraction.Length - exponent;
            if (scale < 0)
            {
                mantissa *= BigInteger.Pow(10, -scale);
                scale = 0;
            }

            return new BigDecimal(negative ? -mantissa : mantissa, scale);
        }

        private static bool IsDigits(string text)
        {
            foreach (var c in text)
            {
                if (c < '0' || c > '9') return false;
            }

            return true;
        }

        /// <summary>
        /// Formats with a pattern of the form "0.00##": the zeros after the point are decimals always written,
        /// the '#' ones written only when not zero; further decimals are rounded half away from zero.
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            var info = NumberFormatInfo.GetInstance(provider);
            int minDecimals = 0;
            int maxDecimals = 0;
            int point = format?.IndexOf('.') ?? -1;
            if (point >= 0)
            {
                var decimals = format.Substring(point + 1);
                maxDecimals = decimals.Length;
                minDecimals = decimals.TrimEnd('#').Length;
            }

            var mantissa = _mantissa;
            int scale = _scale;
            if (scale > maxDecimals)
            {
                var divisor = BigInteger.Pow(10, scale - maxDecimals);
                var quotient = BigInteger.DivRem(BigInteger.Abs(mantissa), divisor, out var remainder);
                if (remainder * 2 >= divisor)
                {
                    quotient += 1;
                }

                mantissa = mantissa.Sign < 0 ? -quotient : quotient;
                scale = maxDecimals;
            }

            var digits = BigInteger.Abs(mantissa).ToString(CultureInfo.InvariantCulture).PadLeft(scale + 1, '0');
            var integral = digits.Substring(0, digits.Length - scale);
            var fraction = digits.Substring(digits.Length - scale).TrimEnd('0');
            if (fraction.Length < minDecimals)
            {
                fraction = fraction.PadRight(minDecimals, '0');
            }

            var result = new StringBuilder();
            if (mantissa.Sign < 0)
            {
                result.Append(info.NegativeSign);
            }

            result.Append(integral);
            if (fraction.Length > 0)
            {
                result.Append(info.NumberDecimalSeparator).Append(fraction);
            }

            return result.ToString();
        }

        public override string ToString()
        {
            return ToString("0." + new string('#', Math.Max(_scale, 1)), CultureInfo.InvariantCulture);
        }

        public int CompareTo(BigDecimal other)
        {
            int scale = Math.Max(_scale, other._scale);
            var left = _mantissa * BigInteger.Pow(10, scale - _scale);
            var right = other._mantissa * BigInteger.Pow(10, scale - other._scale);
            return left.CompareTo(right);
        }

        public bool Equals(BigDecimal other)
        {
            return _mantissa == other._mantissa && _scale == other._scale;
        }

        public override bool Equals(object obj)
        {
            return obj is BigDecimal other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(_mantissa, _scale);
        }

        public static bool operator ==(BigDecimal left, BigDecimal right) => left.Equals(right);

        public static bool operator !=(BigDecimal left, BigDecimal right) => !left.Equals(right);
    }
}
