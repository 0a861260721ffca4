namespace Seldavex.PowerTools.Desktop.Tests;

public class SeldavexValueTests
{
    private enum Mark
    {
        [SeldavexValue("scatterplot")] Scatterplot,
        [SeldavexValue("bar")] Bar,
    }

    private enum Bare
    {
        Unmapped,
    }

    [Fact]
    public void EnumValueMapsToAndFromItsFileString()
    {
        Assert.Equal("scatterplot", Mark.Scatterplot.GetSeldavexValue());
        Assert.Equal(Mark.Bar, "bar".ParseSeldavexValue<Mark>());

        var error = Assert.Throws<ArgumentException>(() => "pie".ParseSeldavexValue<Mark>());
        Assert.Equal("value", error.ParamName);
    }

    [Fact]
    public void ParsesIgnoreCase()
    {
        Assert.Equal(Mark.Bar, "BAR".ParseSeldavexValue(Mark.Scatterplot));
        Assert.Equal(Mark.Bar, "BAR".ParseSeldavexValue<Mark>());
        Assert.Equal(Mark.Bar, "BAR".TryParseSeldavexValue<Mark>());
        Assert.Null("pie".TryParseSeldavexValue<Mark>());
    }

    [Fact]
    public void MemberWithoutFileStringThrows()
    {
        Assert.Throws<ArgumentException>(() => Bare.Unmapped.GetSeldavexValue());
    }
}
