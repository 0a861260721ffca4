using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance.NetworkUsage
{
    /// <summary>Traffic of one network interface and its bandwidth, both in bits per second.</summary>
    public sealed record NetworkUsageSnapshot(string Name, long BitsPerSecond, long Bandwidth);

    public interface INetworkUsageProcessor : IPerformanceProcessor<NetworkUsageSnapshot>
    {
    }

    /// <summary>Writes each interface's traffic and its share of the bandwidth.</summary>
    internal sealed class NetworkUsageProcessor : WmiProcessor<NetworkUsageSnapshot>, INetworkUsageProcessor
    {
        public NetworkUsageProcessor(IPerformanceLogSink perfLog, ILogger<NetworkUsageProcessor> log) : base(perfLog, log)
        {
        }

        protected override IEnumerable<PerformanceLogItem> CreateLogItems(DateTime collectionTime, IEnumerable<NetworkUsageSnapshot> snapshots) =>
            snapshots.Select(s => PerformanceLogItem.FromScalar(collectionTime, PerformanceValueType.Network, s.BitsPerSecond, Percent(s.BitsPerSecond, s.Bandwidth), s.Name));
    }

    /// <summary>Reads network traffic from WMI.</summary>
    [SupportedOSPlatform("windows")]
    public sealed class NetworkUsageCollector : PerformanceCollector<NetworkUsageSnapshot>
    {
        private const string QUERY = "SELECT Name, BytesTotalPersec, CurrentBandwidth FROM Win32_PerfFormattedData_Tcpip_NetworkInterface";
        private readonly IWmiObjectSearcherFactory _searcherFactory;

        public NetworkUsageCollector(INetworkUsageProcessor processor, IWmiObjectSearcherFactory searcherFactory, IClock clock, ILogger<NetworkUsageCollector> logger, IMetricsLogger metricsLogger)
            : base(processor, clock, logger, metricsLogger)
        {
            _searcherFactory = Guard.AgainstNull(searcherFactory, nameof(searcherFactory));
        }

        protected override string LogName => "network usage";

        protected override ProcessorTypeValue ProcessorMetricsType => ProcessorTypeValue.NetworkUsage;

        protected override IPerformanceQuery<NetworkUsageSnapshot> CreateQuery(ILogger logger) =>
            new WmiQuery<NetworkUsageSnapshot>(QUERY, o => new NetworkUsageSnapshot(
                (string)o["Name"], (long)((ulong)o["BytesTotalPersec"] * 8), (long)(ulong)o["CurrentBandwidth"]), _searcherFactory, logger);
    }
}
