namespace Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes
{
    /// <summary>
    /// The agent's performance collector a polling metric belongs to.
    /// </summary>
    public enum ProcessorTypeValue
    {
        SystemCpu,
        SystemMemory,
        ProcessPerformance,
        DiskUsage,
        DiskQueueLength,
        NetworkUsage,
    }
}
