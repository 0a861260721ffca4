using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance.DiskQueueLength
{
    /// <summary>Average queue length of one disk.</summary>
    public sealed record DiskQueueLengthSnapshot(string Device, decimal QueueLength);

    public interface IDiskQueueLengthProcessor : IPerformanceProcessor<DiskQueueLengthSnapshot>
    {
    }

    /// <summary>Writes the queue length of the disk the server is installed on.</summary>
    internal sealed class DiskQueueLengthProcessor : DiskWmiProcessor<DiskQueueLengthSnapshot>, IDiskQueueLengthProcessor
    {
        public DiskQueueLengthProcessor(ITableauAgentEnvironment agentEnvironment, IPerformanceLogSink perfLog, ILogger<DiskQueueLengthProcessor> log)
            : base(agentEnvironment, perfLog, log)
        {
        }

        protected override IEnumerable<PerformanceLogItem> CreateLogItems(DateTime collectionTime, IEnumerable<DiskQueueLengthSnapshot> snapshots) =>
            snapshots.Where(s => DeviceNameMatches(s.Device))
                     .Select(s => PerformanceLogItem.FromScalar(collectionTime, PerformanceValueTypes.DiskQueueLength, s.QueueLength, hardwareName: s.Device));
    }

    /// <summary>Reads queue lengths with <c>iostat -dx</c>: the device and its <c>aqu-sz</c>, the last column but one.</summary>
    public sealed class LinuxDiskQueueLengthCollector : LinuxCollector<DiskQueueLengthSnapshot>
    {
        public const string QUERY = "iostat -dx";

        public LinuxDiskQueueLengthCollector(IDiskQueueLengthProcessor processor, ILinuxPerformanceRetrieverFactory retrieverFactory, IClock clock, ILogger<LinuxDiskQueueLengthCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, retrieverFactory, clock, logger, metricsLogger, QUERY)
        {
        }

        protected override string LogName => "disk queue length";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.DiskQueueLength;

        protected override DiskQueueLengthSnapshot ParseLinuxResult(string result)
        {
            var fields = result.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return new DiskQueueLengthSnapshot(fields[0], decimal.Parse(fields[fields.Length - 2], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Reads queue lengths from WMI.</summary>
    [SupportedOSPlatform("windows")]
    public sealed class DiskQueueLengthCollector : PerformanceCollector<DiskQueueLengthSnapshot>
    {
        private const string QUERY = "SELECT Name, AvgDiskQueueLength FROM Win32_PerfFormattedData_PerfDisk_LogicalDisk";
        private readonly IWmiObjectSearcherFactory _searcherFactory;

        public DiskQueueLengthCollector(IDiskQueueLengthProcessor processor, IWmiObjectSearcherFactory searcherFactory, IClock clock, ILogger<DiskQueueLengthCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, clock, logger, metricsLogger)
        {
            _searcherFactory = Guard.AgainstNull(searcherFactory, nameof(searcherFactory));
        }

        protected override string LogName => "disk queue length";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.DiskQueueLength;

        protected override IPerformanceQuery<DiskQueueLengthSnapshot> CreateQuery(ILogger logger) =>
            new WmiQuery<DiskQueueLengthSnapshot>(QUERY, o => new DiskQueueLengthSnapshot((string)o["Name"], Convert.ToDecimal(o["AvgDiskQueueLength"], CultureInfo.InvariantCulture)), _searcherFactory, logger);
    }
}
