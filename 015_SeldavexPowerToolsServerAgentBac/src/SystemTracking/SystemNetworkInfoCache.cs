using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using NetworkInterfaceInfo = Seldavex.PowerTools.Server.Common.Models.NetworkInterfaceInfo;

namespace Seldavex.PowerTools.Server.Agent.Background.SystemTracking;

/// <summary>
/// Primary job is to retrieve network adapter info and keep it cached in such a way that
/// we don't make the WMI call multiple times.
///
/// Network adapter info in .NET doesn't include bandwidth so we use .NET to find all "up"
/// network adapters and then use WMI to get extra detailed info (bandwidth, adapter names, etc).
///
/// There seems to be a bug where you cannot find details via WMI on a network adapter that is "Disconnected".
/// </summary>
[SupportedOSPlatform("windows")]
internal sealed class SystemNetworkInfoCache: ISystemNetworkInfoCache
{
    /// <summary>
    /// Holds the last SystemNetworkInfo built by GetSystemNetworkInfo until Refresh calls Forget,
    /// so the WMI queries run again only after a refresh.
    /// </summary>
    private readonly LazyForgettable<SystemNetworkInfo> _cache;
    private readonly object _sync = new();
    private readonly IWmiObjectSearcherFactory _wmiSearcherFactory;
    private readonly Microsoft.Extensions.Logging.ILogger _logger;

    private const string NETWORK_ADAPTER_QUERY =
        "SELECT Name FROM Win32_NetworkAdapter WHERE NetEnabled = True AND NOT PNPDeviceID LIKE 'ROOT%'";

    private const string NETWORK_INTERFACE_QUERY =
        "SELECT Name, CurrentBandwidth FROM Win32_PerfFormattedData_Tcpip_NetworkInterface";

    public SystemNetworkInfoCache(IWmiObjectSearcherFactory wmiSearcherFactory,
        Microsoft.Extensions.Logging.ILogger logger)
    {
        this._wmiSearcherFactory = Guard.AgainstNull(wmiSearcherFactory, nameof(wmiSearcherFactory));
        this._logger = Guard.AgainstNull(logger, nameof(logger));
        this._cache = new LazyForgettable<SystemNetworkInfo>(this.GetSystemNetworkInfo);
    }

    private bool InterfaceMatchesAdapterName(NetworkInterfaceInfo networkInterface, string adapterName)
    {
        if (SystemNetworkInfo.InterfaceNameMatchesAdapterName(networkInterface.InterfaceDescription, adapterName))
            return true;

        // Network adapter WMI query returns the same as NetworkInterface.Name on desktop, but ASW uses Description.
        // The "adapter name" will typically be a GUID while the interface name will be more descriptive.
        // The interface description should match the adapter name here, but in ASW we've seen times where
        // the description has some ugly " v2 (char 0024)" where the description is basically "adapter name" + " v2"
        // and this causes a crash elsewhere because the bandwidth cannot be found.
        // As a short-term fix to prevent crashes, we can check if the GUID string is contained in the adapter name.
        return adapterName.Contains(networkInterface.AdapterId, StringComparison.Ordinal);
    }

    private IImmutableList<(string Name, long CurrentBandwidth)> GetNetworkInterfacesFromPerfFormattedData()
    {
        // Both WMI queries in this class share this lock, so the adapter query and the
        // performance-data query never run at the same time on one instance.
        lock (this._sync)
        {
            var q = new WmiQuery<(string Name, long CurrentBandwidth)>(NETWORK_INTERFACE_QUERY,
                (ManagementBaseObject obj) =>
                {
                    var name = obj["Name"].ToString();
                    // CurrentBandwidth is boxed as an unsigned 64-bit value, so it is unboxed as
                    // ulong first; casting the boxed object straight to long would throw
                    // InvalidCastException.
                    var bandwidth = (ulong)obj["CurrentBandwidth"];
                    return (name, (long)bandwidth);
                }, this._wmiSearcherFactory, this._logger);

            return q.Execute();
        }
    }

    private SystemNetworkInfo GetSystemNetworkInfo()
    {
        var interfaces = NetworkInterface.GetAllNetworkInterfaces()
            .Select(x => new NetworkInterfaceInfo(x.Id, x.Name, x.Description, x.Speed)).ToImmutableArray();
        var adapterNames = new List<string>(interfaces.Length);

        lock (this._sync)
        {
            // The projection also adds each name to adapterNames, and the list that Execute
            // returns is ignored, so adapterNames is the real result here.
            var q = new WmiQuery<string>(NETWORK_ADAPTER_QUERY,
                (ManagementBaseObject obj) =>
                {
                    var name = (string)obj.GetPropertyValue("Name");
                    adapterNames.Add(name);
                    return name;
                }, this._wmiSearcherFactory, this._logger);

            q.Execute();
        }

        // Keeps only the .NET interfaces that some WMI adapter name matches; the
        // NetworkAdapterInfo takes its speed from NetworkInterface.Speed.
        var networkAdaptersWithDescriptions = interfaces
            .Where(ni => adapterNames.Any(name => this.InterfaceMatchesAdapterName(ni, name)))
            .Select(ni =>
                new { NetworkAdapter = new NetworkAdapterInfo(ni.AdapterName, ni.Bandwidth), ni.InterfaceDescription })
            .ToImmutableArray();

        // We may not have found all of the adapter names in the interfaces query, so we can
        // try to find them in the performance formatted data from WMI.
        var unmatchedAdapterNames = adapterNames
            .Where(x => !networkAdaptersWithDescriptions.Any(adapter =>
                string.Equals(adapter.InterfaceDescription, x, StringComparison.OrdinalIgnoreCase)))
            .ToList();

        var networkAdapters = ImmutableArray.CreateBuilder<INetworkAdapterInfo>();
        foreach (var networkAdapter in networkAdaptersWithDescriptions)
            networkAdapters.Add(networkAdapter.NetworkAdapter);

        // The second WMI query runs only when at least one adapter name is still unmatched; when
        // every name matched, there is no performance-data call and no error log.
        if (unmatchedAdapterNames.Any())
        {
            var perfNetInterfaces = this.GetNetworkInterfacesFromPerfFormattedData();
            foreach (var netInterface in perfNetInterfaces)
            {
                if (unmatchedAdapterNames.Any(x =>
                        SystemNetworkInfo.InterfaceNameMatchesAdapterName(netInterface.Name, x)))
                    networkAdapters.Add(new NetworkAdapterInfo(netInterface.Name, netInterface.CurrentBandwidth));
            }

            // Check to see if any of the adapters didn't find a match
            var notFoundAdapterNames = adapterNames.Where(adapterName =>
                    !networkAdapters.Any(adapter =>
                        SystemNetworkInfo.InterfaceNameMatchesAdapterName(adapterName, adapter.AdapterName)))
                .ToList();

            if (notFoundAdapterNames.Any())
            {
                // The log call is the only consequence of a failed match; the incomplete adapter
                // list is still returned and cached.
                this._logger.LogError(PTEventId.FailedToMatchNetworkAdapterToInterface,
                    @"Failed to match network adapter to a network interface.
                        Unmatched adapter names: {@unmatchedAdapterNames}
                        All adapter names: {@allAdapterNames}
                        Interfaces from .NET: {@netInterfaces}
                        Interfaces from WMI: {@wmiInterfaces}", notFoundAdapterNames, adapterNames,
                    interfaces.Select(x => new
                    {
                        x.AdapterId,
                        x.AdapterName,
                        x.InterfaceDescription
                    }),
                    perfNetInterfaces.Select(x => new
                    {
                        x.Name
                    }));
                // While we might not immediately start to suffer from it, there's a strong chance we'll end up with
                // a NullReferenceExceptions in Get() that might be cleaner to handle here.
            }
        }

        return new SystemNetworkInfo(networkAdapters.ToImmutable(), interfaces);
    }

    /// <inheritdoc />
    public SystemNetworkInfo Get()
    {
        try
        {
            // The first call, and the first call after Forget, runs GetSystemNetworkInfo; any
            // failure in it is wrapped in a general Exception with the original as InnerException.
            return this._cache.Value();
        }
        catch (Exception ex)
        {
            throw new Exception("Error getting network adapters.", ex);
        }
    }

    /// <inheritdoc />
    [NewRelic.Api.Agent.Trace]
    public SystemNetworkInfo Refresh()
    {
        // Forget drops the cached value, so the Get that follows rebuilds it with fresh WMI
        // queries.
        this._cache.Forget();
        return this.Get();
    }
}
