using System.Text;

namespace Seldavex.PowerTools.Tests;

public class GuardAndReaderTests
{
    [Fact]
    public void Guard_RejectsEmptyAndNonPositiveValues()
    {
        Assert.Throws<ArgumentNullOrEmptyException>(() => Guard.AgainstNullOrEmpty(Array.Empty<int>(), "items"));
        Assert.Throws<ArgumentOutOfRangeException>(() => 0L.AgainstNumbersLessThanOrEqualToZero("id"));
        Assert.Equal(TimeSpan.Zero, Guard.AgainstNumbersLessThanZero(TimeSpan.Zero, "wait"));
    }

    [Fact]
    public void ByteCountingStreamReader_CountsBytesOfEachLineAndHoldsBackPartialLine()
    {
        var bytes = Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes("é\r\nab\npart")).ToArray();
        using var reader = new ByteCountingStreamReader(new MemoryStream(bytes), Encoding.UTF8);

        Assert.Equal("é", reader.ReadLine(out var first, out var firstBytes));
        Assert.Equal(("é\r\n", 7L), (first, firstBytes));
        Assert.Equal("ab", reader.ReadLine(out _, out var secondBytes));
        Assert.Equal(3L, secondBytes);
        Assert.Equal("part", reader.ReadLine(out var partial, out _));
        Assert.Equal(string.Empty, partial);
        Assert.True(reader.EndOfStream);
        Assert.Equal(3, reader.PreambleLength);
    }
}
