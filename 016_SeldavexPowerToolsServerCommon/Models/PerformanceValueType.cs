namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// What a performance reading measures; stored as a number and written by name in the agent's performance log.
    /// </summary>
    public enum PerformanceValueType : byte
    {
        /// <summary>CPU use of the machine; its hardware index is the core number when it is per core.</summary>
        Cpu = 1,
        /// <summary>CPU use of one core.</summary>
        Core = 2,
        /// <summary>Network use; its hardware index names the adapter.</summary>
        Network = 3,
        /// <summary>Network use of one stored network adapter.</summary>
        ServerNetworkAdapter = 4,
    }
}
