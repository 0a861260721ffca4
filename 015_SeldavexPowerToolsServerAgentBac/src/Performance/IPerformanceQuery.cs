using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// One reading of a performance source.
    /// </summary>
    public interface IPerformanceQuery<T>
    {
        IImmutableList<T> Execute();
    }
}
