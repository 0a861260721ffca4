/*
 * Reads hardware specs for a Windows host. CPU and memory are read by building a WmiQuery over the
 * injected searcher factory, where a lambda maps each returned WMI object to a value, then
 * executing it. Network adapters come from the shared network info cache, so repeated calls reuse
 * its result until that cache is refreshed. The OS name comes from the runtime, and its
 * cancellation token is ignored.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Threading;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.SystemTracking;

[SupportedOSPlatform("windows")]
public class WindowsSystemReader: ISystemReader
{
    private const string CPU_QUERY =
        "SELECT Name, NumberOfCores, NumberOfLogicalProcessors, MaxClockSpeed FROM Win32_Processor";

    private const string VISIBLE_MEMORY_QUERY = "SELECT TotalVisibleMemorySize FROM Win32_OperatingSystem";
    private readonly Microsoft.Extensions.Logging.ILogger _logger;
    private readonly ISystemNetworkInfoCache _networkCache;

    private readonly IWmiObjectSearcherFactory _wmiSearcherFactory;

    public WindowsSystemReader(IWmiObjectSearcherFactory wmiSearcherFactory, ISystemNetworkInfoCache networkCache,
        Microsoft.Extensions.Logging.ILogger logger)
    {
        // All three dependencies are rejected when null at construction, so the methods below
        // never null-check them.
        this._wmiSearcherFactory = Guard.AgainstNull(wmiSearcherFactory, nameof(wmiSearcherFactory));
        this._logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this._networkCache = networkCache ?? throw new ArgumentNullException(nameof(networkCache));
    }

    /// <inheritdoc />
    [Trace]
    public IImmutableList<Cpu> GetCpus()
    {
        try
        {
            var q = new WmiQuery<Cpu>(CPU_QUERY, (ManagementBaseObject obj) =>
            {
                var name = (string)obj["Name"];
                // Unboxing casts need the boxed value to be exactly uint; any other boxed type
                // throws InvalidCastException, which surfaces as the wrapped "Error getting CPU
                // specs." exception.
                var coreCount = (uint)obj["NumberOfCores"];
                var logicalCoreCount = (uint)obj["NumberOfLogicalProcessors"];
                var mhz = (uint)obj["MaxClockSpeed"];

                return new Cpu { Name = name, Cores = (int)coreCount, LogicalCores = (int)logicalCoreCount, Clock = (int)mhz };
            }, this._wmiSearcherFactory, this._logger);

            return q.Execute();
        }
        catch (Exception ex)
        {
            // The original exception is kept as InnerException, so callers see which spec read
            // failed and why.
            throw new Exception("Error getting CPU specs.", ex);
        }
    }

    /// <inheritdoc />
    [Trace]
    public IImmutableList<INetworkAdapterInfo> GetNetworkAdapters() => this._networkCache.Get().Adapters;

    /// <inheritdoc />
    [Trace]
    public long GetMemoryKB()
    {
        try
        {
            // TotalVisibleMemorySize is unboxed as ulong first, because unboxing straight to long
            // would throw.
            var q = new WmiQuery<long>(VISIBLE_MEMORY_QUERY,
                (ManagementBaseObject obj) => (long)(ulong)obj["TotalVisibleMemorySize"], this._wmiSearcherFactory, this._logger);
            // Sum merges the results into one number, for example a single 16777216 value gives
            // 16777216 KB (16 GiB); no results gives 0.
            return q.Execute().Sum();
        }
        catch (Exception ex)
        {
            throw new Exception("Error getting memory specs.", ex);
        }
    }

    /// <inheritdoc />
    public string GetFriendlyName(CancellationToken cancel) => RuntimeInformation.OSDescription;
}
