using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance.SystemMemory
{
    /// <summary>The machine's memory in KB.</summary>
    public sealed record SystemMemorySnapshot(long TotalKB, long AvailableKB);

    public interface ISystemMemoryProcessor : IPerformanceProcessor<SystemMemorySnapshot>
    {
    }

    /// <summary>Writes the memory in use (KB) and its share of the total.</summary>
    internal sealed class SystemMemoryProcessor : WmiProcessor<SystemMemorySnapshot>, ISystemMemoryProcessor
    {
        public SystemMemoryProcessor(IPerformanceLogSink perfLog, ILogger<SystemMemoryProcessor> log) : base(perfLog, log)
        {
        }

        protected override IEnumerable<PerformanceLogItem> CreateLogItems(DateTime collectionTime, IEnumerable<SystemMemorySnapshot> snapshots) =>
            snapshots.Select(s => PerformanceLogItem.FromScalar(collectionTime, PerformanceValueTypes.Memory, s.TotalKB - s.AvailableKB, Percent(s.TotalKB - s.AvailableKB, s.TotalKB)));
    }

    /// <summary>Reads memory with <c>free --kilo</c>: the total and available columns of its <c>Mem:</c> line.</summary>
    public sealed class LinuxSystemMemoryCollector : LinuxCollector<SystemMemorySnapshot>
    {
        public const string QUERY = "free --kilo";

        public LinuxSystemMemoryCollector(ISystemMemoryProcessor processor, ILinuxPerformanceRetrieverFactory retrieverFactory, IClock clock, ILogger<LinuxSystemMemoryCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, retrieverFactory, clock, logger, metricsLogger, QUERY)
        {
        }

        protected override string LogName => "system memory";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.SystemMemory;

        protected override SystemMemorySnapshot ParseLinuxResult(string result)
        {
            // "Mem:  total  used  free  shared  buff/cache  available"
            var memLine = result.Split('\n').First(l => l.TrimStart().StartsWith("Mem:", StringComparison.Ordinal));
            var fields = memLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return new SystemMemorySnapshot(long.Parse(fields[1], CultureInfo.InvariantCulture), long.Parse(fields[6], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Reads memory from WMI.</summary>
    [SupportedOSPlatform("windows")]
    public sealed class WmiSystemMemoryCollector : PerformanceCollector<SystemMemorySnapshot>
    {
        private const string QUERY = "SELECT TotalVisibleMemorySize, FreePhysicalMemory FROM Win32_OperatingSystem";
        private readonly IWmiObjectSearcherFactory _searcherFactory;

        public WmiSystemMemoryCollector(ISystemMemoryProcessor processor, IWmiObjectSearcherFactory searcherFactory, IClock clock, ILogger<WmiSystemMemoryCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, clock, logger, metricsLogger)
        {
            _searcherFactory = Guard.AgainstNull(searcherFactory, nameof(searcherFactory));
        }

        protected override string LogName => "system memory";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.SystemMemory;

        protected override IPerformanceQuery<SystemMemorySnapshot> CreateQuery(ILogger logger) =>
            new WmiQuery<SystemMemorySnapshot>(QUERY, o => new SystemMemorySnapshot((long)(ulong)o["TotalVisibleMemorySize"], (long)(ulong)o["FreePhysicalMemory"]), _searcherFactory, logger);
    }
}
