namespace Seldavex.PowerTools.Server.Common.Host.Tests;

public class SingleInstanceAppGuardTests
{
    [Fact]
    public void RefusesASecondInstance()
    {
        var guard = new SingleInstanceAppGuard("pts-test-" + Guid.NewGuid());

        using var first = guard.TryBegin(out var firstCanStart);
        var secondCanStart = true;
        // Another thread stands for the second instance: the mutex is re-entrant for the thread that holds it.
        var second = new Thread(() =>
        {
            using (guard.TryBegin(out secondCanStart)) { }
        });
        second.Start();
        second.Join();

        Assert.True(firstCanStart);
        Assert.False(secondCanStart);
    }
}
