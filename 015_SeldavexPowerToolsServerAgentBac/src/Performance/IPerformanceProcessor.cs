namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// Turns the results of a poll into performance log entries.
    /// </summary>
    public interface IPerformanceProcessor<T>
    {
        void Enqueue(IPerformancePollResult<T> result);
    }
}
