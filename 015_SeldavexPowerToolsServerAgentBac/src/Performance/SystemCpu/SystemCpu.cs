using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance.SystemCpu
{
    /// <summary>CPU use of the machine (name <c>_Total</c> or <c>all</c>) or of one core (its number).</summary>
    public sealed record SystemCpuSnapshot(string Name, decimal PercentProcessorTime)
    {
        public bool IsTotal => Name == "_Total" || Name == "all";
    }

    public interface ISystemCpuProcessor : IPerformanceProcessor<SystemCpuSnapshot>
    {
    }

    /// <summary>Writes the machine's CPU use and each core's.</summary>
    internal sealed class SystemCpuProcessor : WmiProcessor<SystemCpuSnapshot>, ISystemCpuProcessor
    {
        public SystemCpuProcessor(IPerformanceLogSink perfLog, ILogger<SystemCpuProcessor> log) : base(perfLog, log)
        {
        }

        protected override IEnumerable<PerformanceLogItem> CreateLogItems(DateTime collectionTime, IEnumerable<SystemCpuSnapshot> snapshots) =>
            snapshots.Select(s => s.IsTotal
                ? PerformanceLogItem.FromPercentage(collectionTime, PerformanceValueType.Cpu, s.PercentProcessorTime)
                : PerformanceLogItem.FromPercentage(collectionTime, PerformanceValueType.Core, s.PercentProcessorTime, hardwareName: s.Name));
    }

    /// <summary>Reads CPU use with <c>mpstat</c>: busy = 100 - idle, for all CPUs and each one.</summary>
    public sealed class LinuxSystemCpuCollector : LinuxCollector<SystemCpuSnapshot>
    {
        public const string QUERY = "mpstat -P ALL 1 1";

        public LinuxSystemCpuCollector(ISystemCpuProcessor processor, ILinuxPerformanceRetrieverFactory retrieverFactory, IClock clock, ILogger<LinuxSystemCpuCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, retrieverFactory, clock, logger, metricsLogger, QUERY)
        {
        }

        protected override string LogName => "system CPU";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.SystemCpu;

        /// <summary>Parses "&lt;cpu&gt; &lt;idle&gt;", e.g. "all 96.20".</summary>
        protected override SystemCpuSnapshot ParseLinuxResult(string result)
        {
            var fields = result.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return new SystemCpuSnapshot(fields[0], 100m - decimal.Parse(fields[1], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Reads CPU use from WMI.</summary>
    [SupportedOSPlatform("windows")]
    public sealed class SystemCpuCollector : PerformanceCollector<SystemCpuSnapshot>
    {
        private const string QUERY = "SELECT Name, PercentProcessorTime FROM Win32_PerfFormattedData_PerfOS_Processor";
        private readonly IWmiObjectSearcherFactory _searcherFactory;

        public SystemCpuCollector(ISystemCpuProcessor processor, IWmiObjectSearcherFactory searcherFactory, IClock clock, ILogger<SystemCpuCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, clock, logger, metricsLogger)
        {
            _searcherFactory = Guard.AgainstNull(searcherFactory, nameof(searcherFactory));
        }

        protected override string LogName => "system CPU";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.SystemCpu;

        protected override IPerformanceQuery<SystemCpuSnapshot> CreateQuery(ILogger logger) =>
            new WmiQuery<SystemCpuSnapshot>(QUERY, o => new SystemCpuSnapshot((string)o["Name"], Convert.ToDecimal(o["PercentProcessorTime"], CultureInfo.InvariantCulture)), _searcherFactory, logger);
    }
}
