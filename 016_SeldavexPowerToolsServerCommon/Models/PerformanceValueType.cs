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
        /// <summary>Memory use of the machine.</summary>
        Memory = 5,
        /// <summary>Use of a disk; its hardware name is the device.</summary>
        DiskUsage = 6,
        /// <summary>Queue length of a disk; its hardware name is the device.</summary>
        DiskQueueLength = 7,
        /// <summary>CPU use of one monitored server process.</summary>
        ProcessCpu = 8,
        /// <summary>Memory use of one monitored server process.</summary>
        ProcessMemory = 9,
    }
}
