namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// The tool a Linux performance query runs, which decides how its output is split.
    /// </summary>
    public enum LinuxPerformanceCommandType
    {
        Unknown,
        Mpstat,
        Ps,
        Ss,
        Top,
        Iostat,
        Df,
    }
}
