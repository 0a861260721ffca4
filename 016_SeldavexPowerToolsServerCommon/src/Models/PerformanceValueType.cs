namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// What a performance value measures; stored as a byte (012 "performancevalue"."Type").
    /// </summary>
    public enum PerformanceValueType : byte
    {
        Cpu = 1,
        Core = 2,
        Network = 3,
        ServerNetworkAdapter = 4,
    }
}
