namespace Seldavex.PowerTools.Tests;

public class RangeTests
{
    private static readonly DateTime Noon = new(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);

    [Fact]
    public void DateRange_ContainsBoundsAndIntersectsTouchingRange()
    {
        var range = new DateRange(Noon, Noon.AddHours(1));

        Assert.True(range.Contains(Noon.AddHours(1)));
        Assert.False(range.Contains(Noon.AddTicks(-1)));
        Assert.True(range.Intersects(new DateRange(Noon.AddHours(1), Noon.AddHours(2))));
        Assert.False(new DateRange(Noon.AddHours(2), Noon.AddHours(3)).Intersects(range));
        Assert.Equal(new DateRange(Noon, Noon.AddMinutes(1)), new DateRange(Noon.AddSeconds(59), Noon.AddSeconds(119)).FloorByMinute());
    }

    [Fact]
    public void TimeSpanRange_InclusiveBoundsFollowType()
    {
        var range = new TimeSpanRange(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(5), TimeSpanRangeType.InclusiveStart);

        Assert.Equal(TimeSpan.FromSeconds(1), range.GetInclusiveLowerBoundOrNull());
        Assert.Equal(TimeSpan.FromSeconds(5) - TimeSpan.FromTicks(1), range.GetInclusiveUpperBoundOrNull());
        Assert.Null(new TimeSpanRange(TimeSpan.Zero, TimeSpan.MaxValue).GetInclusiveUpperBoundOrNull());
    }

    [Fact]
    public void TimeSpanRangeComparer_OrdersByLowerThenUpper()
    {
        var a = new TimeSpanRange(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(7));
        var b = new TimeSpanRange(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(5));
        var c = new TimeSpanRange(TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(3));

        Assert.Equal(new[] { b, a, c }, new[] { c, a, b }.OrderBy(x => x, TimeSpanRangeComparer.Default));
        Assert.Equal(0, TimeSpanRangeComparer.LowerBound.Compare(a, b));
    }
}
