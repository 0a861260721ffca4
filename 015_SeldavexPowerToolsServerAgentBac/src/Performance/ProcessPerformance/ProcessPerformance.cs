using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Background.Processes;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance.ProcessPerformance
{
    /// <summary>CPU use (percent) and memory (KB) of one process.</summary>
    public sealed record ProcessPerformanceSnapshot(uint ProcessId, decimal CpuPercent, long MemoryKB);

    public interface IProcessPerformanceProcessor : IPerformanceProcessor<ProcessPerformanceSnapshot>
    {
    }

    /// <summary>Writes CPU and memory of the server's own processes (those in the process cache), by process type and index.</summary>
    internal sealed class ProcessPerformanceProcessor : WmiProcessor<ProcessPerformanceSnapshot>, IProcessPerformanceProcessor
    {
        private readonly ISeldavexProcessCache _processCache;

        public ProcessPerformanceProcessor(ISeldavexProcessCache processCache, IPerformanceLogSink perfLog, ILogger<ProcessPerformanceProcessor> log) : base(perfLog, log)
        {
            _processCache = Guard.AgainstNull(processCache, nameof(processCache));
        }

        protected override IEnumerable<PerformanceLogItem> CreateLogItems(DateTime collectionTime, IEnumerable<ProcessPerformanceSnapshot> snapshots)
        {
            foreach (var s in snapshots)
            {
                if (_processCache.TryGet(s.ProcessId, out var process))
                {
                    yield return PerformanceLogItem.FromPercentage(collectionTime, PerformanceValueTypes.ProcessCpu, s.CpuPercent, seldavexProcess: process.Definition);
                    yield return PerformanceLogItem.FromScalar(collectionTime, PerformanceValueTypes.ProcessMemory, s.MemoryKB, seldavexProcess: process.Definition);
                }
            }
        }
    }

    /// <summary>Reads processes with <c>top</c> in batch mode: PID, RES (KB, or with a m/g/t suffix) and %CPU columns.</summary>
    public sealed class LinuxProcessPerformanceCollector : LinuxCollector<ProcessPerformanceSnapshot>
    {
        public const string QUERY = "top -b -n 1";

        public LinuxProcessPerformanceCollector(IProcessPerformanceProcessor processor, ILinuxPerformanceRetrieverFactory retrieverFactory, IClock clock, ILogger<LinuxProcessPerformanceCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, retrieverFactory, clock, logger, metricsLogger, QUERY)
        {
        }

        protected override string LogName => "process performance";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.ProcessPerformance;

        /// <summary>Parses a process row: PID USER PR NI VIRT RES SHR S %CPU %MEM TIME+ COMMAND.</summary>
        protected override ProcessPerformanceSnapshot ParseLinuxResult(string result)
        {
            var fields = result.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return new ProcessPerformanceSnapshot(
                uint.Parse(fields[0], CultureInfo.InvariantCulture),
                decimal.Parse(fields[8], CultureInfo.InvariantCulture),
                ParseKB(fields[5]));
        }

        private static long ParseKB(string value)
        {
            var multiplier = char.ToLowerInvariant(value[value.Length - 1]) switch
            {
                'm' => 1024m,
                'g' => 1024m * 1024m,
                't' => 1024m * 1024m * 1024m,
                _ => 1m,
            };
            var number = multiplier == 1m ? value : value.Substring(0, value.Length - 1);
            return (long)(decimal.Parse(number, CultureInfo.InvariantCulture) * multiplier);
        }
    }

    /// <summary>Reads processes from WMI.</summary>
    [SupportedOSPlatform("windows")]
    public sealed class ProcessPerformanceCollector : PerformanceCollector<ProcessPerformanceSnapshot>
    {
        private const string QUERY = "SELECT IDProcess, PercentProcessorTime, WorkingSetPrivate FROM Win32_PerfFormattedData_PerfProc_Process";
        private readonly IWmiObjectSearcherFactory _searcherFactory;

        public ProcessPerformanceCollector(IProcessPerformanceProcessor processor, IWmiObjectSearcherFactory searcherFactory, IClock clock, ILogger<ProcessPerformanceCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, clock, logger, metricsLogger)
        {
            _searcherFactory = Guard.AgainstNull(searcherFactory, nameof(searcherFactory));
        }

        protected override string LogName => "process performance";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.ProcessPerformance;

        protected override IPerformanceQuery<ProcessPerformanceSnapshot> CreateQuery(ILogger logger) =>
            new WmiQuery<ProcessPerformanceSnapshot>(QUERY, o => new ProcessPerformanceSnapshot(
                (uint)o["IDProcess"],
                Convert.ToDecimal(o["PercentProcessorTime"], CultureInfo.InvariantCulture),
                (long)((ulong)o["WorkingSetPrivate"] / 1024)), _searcherFactory, logger);
    }
}
