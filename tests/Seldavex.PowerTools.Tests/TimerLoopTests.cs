using Seldavex.PowerTools.Timers;

namespace Seldavex.PowerTools.Tests;

public class TimerLoopTests
{
    [Fact]
    public void TimerLoop_RunsRepeatedlyUntilStopped()
    {
        var runs = 0;
        using var signal = new CountdownEvent(3);
        using var loop = new TimerLoop(() => { Interlocked.Increment(ref runs); if (!signal.IsSet) signal.Signal(); }, 10);

        Assert.True(signal.Wait(TimeSpan.FromSeconds(5)));
        loop.Stop();
        Assert.Throws<InvalidOperationException>(() => loop.Stop());
    }

    [Fact]
    public void SingleTimerLoop_NeverOverlapsRuns()
    {
        var running = 0;
        var overlapped = false;
        using var signal = new CountdownEvent(3);
        using var loop = new SingleTimerLoop(() =>
        {
            overlapped |= Interlocked.Increment(ref running) > 1;
            Thread.Sleep(30);
            Interlocked.Decrement(ref running);
            if (!signal.IsSet) signal.Signal();
        }, 5);

        Assert.True(signal.Wait(TimeSpan.FromSeconds(5)));
        Assert.False(overlapped);
    }
}
