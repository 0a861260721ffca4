namespace Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes
{
    /// <summary>
    /// The periodic background task a metric belongs to.
    /// </summary>
    public enum TaskTypeValue
    {
        AgentHeartbeat,
        SeldavexProcessWatcher,
        SeldavexConfigFileWatcher,
    }
}
