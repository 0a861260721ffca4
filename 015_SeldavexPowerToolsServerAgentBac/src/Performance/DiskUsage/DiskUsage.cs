using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance.DiskUsage
{
    /// <summary>Space of one disk in KB.</summary>
    public sealed record DiskUsageSnapshot(string Device, long UsedKB, long AvailableKB);

    public interface IDiskUsageProcessor : IPerformanceProcessor<DiskUsageSnapshot>
    {
    }

    /// <summary>Writes the space used on the disk the server is installed on, and its share.</summary>
    internal sealed class DiskUsageProcessor : DiskWmiProcessor<DiskUsageSnapshot>, IDiskUsageProcessor
    {
        public DiskUsageProcessor(ITableauAgentEnvironment agentEnvironment, IPerformanceLogSink perfLog, ILogger<DiskUsageProcessor> log)
            : base(agentEnvironment, perfLog, log)
        {
        }

        protected override IEnumerable<PerformanceLogItem> CreateLogItems(DateTime collectionTime, IEnumerable<DiskUsageSnapshot> snapshots) =>
            snapshots.Where(s => DeviceNameMatches(s.Device))
                     .Select(s => PerformanceLogItem.FromScalar(collectionTime, PerformanceValueTypes.DiskUsage, s.UsedKB, Percent(s.UsedKB, s.UsedKB + s.AvailableKB), s.Device));
    }

    /// <summary>Reads disk space with <c>df</c>: Filesystem, 1K-blocks, Used, Available.</summary>
    public sealed class LinuxDiskUsageCollector : LinuxCollector<DiskUsageSnapshot>
    {
        public const string QUERY = "-c \"df -k\"";

        public LinuxDiskUsageCollector(IDiskUsageProcessor processor, ILinuxPerformanceRetrieverFactory retrieverFactory, IClock clock, ILogger<LinuxDiskUsageCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, retrieverFactory, clock, logger, metricsLogger, QUERY)
        {
        }

        protected override string LogName => "disk usage";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.DiskUsage;

        protected override DiskUsageSnapshot ParseLinuxResult(string result)
        {
            var fields = result.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // df names the device by its path (/dev/vda); the processor matches the device name lsblk gives (vda).
            return new DiskUsageSnapshot(Path.GetFileName(fields[0]), long.Parse(fields[2], CultureInfo.InvariantCulture), long.Parse(fields[3], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Reads the local fixed disks' space from WMI.</summary>
    [SupportedOSPlatform("windows")]
    public sealed class DiskUsageCollector : PerformanceCollector<DiskUsageSnapshot>
    {
        private const string QUERY = "SELECT Name, Size, FreeSpace FROM Win32_LogicalDisk WHERE DriveType = 3";
        private readonly IWmiObjectSearcherFactory _searcherFactory;

        public DiskUsageCollector(IDiskUsageProcessor processor, IWmiObjectSearcherFactory searcherFactory, IClock clock, ILogger<DiskUsageCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, clock, logger, metricsLogger)
        {
            _searcherFactory = Guard.AgainstNull(searcherFactory, nameof(searcherFactory));
        }

        protected override string LogName => "disk usage";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.DiskUsage;

        protected override IPerformanceQuery<DiskUsageSnapshot> CreateQuery(ILogger logger) =>
            new WmiQuery<DiskUsageSnapshot>(QUERY, o =>
            {
                var sizeKB = (long)((ulong)o["Size"] / 1024);
                var freeKB = (long)((ulong)o["FreeSpace"] / 1024);
                return new DiskUsageSnapshot((string)o["Name"], sizeKB - freeKB, freeKB);
            }, _searcherFactory, logger);
    }
}
