using System;
using System.Globalization;

namespace Seldavex.PowerTools;

/// <summary>
/// A fraction of two whole numbers, such as 3/4. The sign is kept on the numerator.
/// </summary>
public class Fraction
{
    public Fraction(long numerator, long denominator)
    {
        if (denominator == 0)
        {
            throw new DivideByZeroException("The denominator of a fraction cannot be zero.");
        }

        // Keep the denominator positive.
        if (denominator < 0)
        {
            numerator = -numerator;
            denominator = -denominator;
        }

        Numerator = numerator;
        Denominator = denominator;
    }

    public long Numerator { get; private set; }

    public long Denominator { get; private set; }

    /// <summary>
    /// Parses "n/d" or a mixed number "w n/d" (see <see cref="StringExtensions.IsFraction(string, int)"/>);
    /// "3 1/2" gives 7/2 and "-3 1/2" gives -7/2.
    /// </summary>
    public static Fraction Parse(string value)
    {
        Guard.AgainstNullEmptyOrWhiteSpace(value, nameof(value));

        var parts = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 1 || parts.Length > 2)
        {
            throw new FormatException($"'{value}' is not a fraction.");
        }

        var fractionParts = parts[parts.Length - 1].Split('/');
        if (fractionParts.Length != 2)
        {
            throw new FormatException($"'{value}' is not a fraction.");
        }

        var numerator = long.Parse(fractionParts[0], NumberStyles.Integer, CultureInfo.InvariantCulture);
        var denominator = long.Parse(fractionParts[1], NumberStyles.Integer, CultureInfo.InvariantCulture);
        if (parts.Length == 2)
        {
            var wholeText = parts[0];
            var whole = long.Parse(wholeText, NumberStyles.Integer, CultureInfo.InvariantCulture);
            var negative = wholeText.StartsWith("-", StringComparison.Ordinal);
            numerator = whole * denominator + (negative ? -numerator : numerator);
        }

        return new Fraction(numerator, denominator);
    }

    /// <summary>
    /// Divides the numerator and denominator by their greatest common divisor, so 50/100 becomes 1/2.
    /// </summary>
    public void Reduce()
    {
        var a = Math.Abs(Numerator);
        var b = Denominator;
        while (b != 0)
        {
            (a, b) = (b, a % b);
        }

        if (a > 1)
        {
            Numerator /= a;
            Denominator /= a;
        }
    }

    /// <summary>The value as a decimal number.</summary>
    public decimal ToDecimal() => (decimal)Numerator / Denominator;

    /// <summary>The fraction as "n/d".</summary>
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0}/{1}", Numerator, Denominator);
}
