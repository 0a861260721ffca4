using System.Globalization;
using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Tests;

public class FormatterTests
{
    public FormatterTests() => CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

    [Fact]
    public void FileSize_PicksUnitFromHalfOfIt()
    {
        Assert.Equal("0.59 KB", string.Format(FileSizeFormatter.GetFormatter(), "{0:fs}", 600));
        Assert.Equal("1.5 MB", string.Format(FileSizeFormatter.GetFormatter(), "{0:fs:f1}", 1_572_864));
    }

    [Theory]
    [InlineData(1, "1st")]
    [InlineData(112, "112th")]
    [InlineData(23, "23rd")]
    [InlineData("3/4", "3/4ths")]
    public void Ordinal_AddsSuffix(object value, string expected)
    {
        Assert.Equal(expected, string.Format(OrdinalNumberFormatter.GetFormatter(), "{0:ord}", value));
    }

    [Fact]
    public void SpellOut_WholeAndReducedFraction()
    {
        Assert.Equal("Two and One Half", string.Format(SpellOutNumberFormatter.GetFormatter(), "{0:spn}", 2.5m));
        Assert.Equal("Three Fourths", string.Format(SpellOutNumberFormatter.GetFormatter(), "{0:spn:sl}", "3/4"));
    }

    [Fact]
    public void SpellOut_HundredthsAndThousandthsTakeTheOrdinalDenominator()
    {
        Assert.Equal("Three One Hundredths", string.Format(SpellOutNumberFormatter.GetFormatter(), "{0:spn}", 0.03m));
        Assert.Equal("One One Thousandth", string.Format(SpellOutNumberFormatter.GetFormatter(), "{0:spn}", 0.001m));
    }

    [Fact]
    public void SpellOut_NegativeValueAboveMinusOne_HasNoAnd()
    {
        Assert.Equal("Negative One Half", string.Format(SpellOutNumberFormatter.GetFormatter(), "{0:spn}", -0.5m));
    }

    [Fact]
    public void SpellOut_ZeroIsAWord()
    {
        Assert.Equal("Zero", string.Format(SpellOutNumberFormatter.GetFormatter(), "{0:spn}", 0));
    }

    [Fact]
    public void Fraction_ParsesMixedNumberAndReduces()
    {
        var fraction = Fraction.Parse("-1 50/100");
        fraction.Reduce();

        Assert.Equal("-3/2", fraction.ToString());
        Assert.Equal(-1.5m, fraction.ToDecimal());
    }
}
