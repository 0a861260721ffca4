using System;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// The kinds of reading the agent writes beyond CPU, core and network, looked up by name in
    /// <see cref="PerformanceValueType"/> when first used.
    /// </summary>
    internal static class PerformanceValueTypes
    {
        public static PerformanceValueType Memory => Enum.Parse<PerformanceValueType>(nameof(Memory));
        public static PerformanceValueType DiskUsage => Enum.Parse<PerformanceValueType>(nameof(DiskUsage));
        public static PerformanceValueType DiskQueueLength => Enum.Parse<PerformanceValueType>(nameof(DiskQueueLength));
        public static PerformanceValueType ProcessCpu => Enum.Parse<PerformanceValueType>(nameof(ProcessCpu));
        public static PerformanceValueType ProcessMemory => Enum.Parse<PerformanceValueType>(nameof(ProcessMemory));
    }
}
