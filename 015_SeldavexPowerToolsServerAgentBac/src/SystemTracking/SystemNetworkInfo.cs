using System;
using System.Collections.Immutable;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.SystemTracking
{
    /// <summary>
    /// Holds adapters and interfaces together so an adapter can be found by interface name or by
    /// description.
    /// </summary>
    public struct SystemNetworkInfo
    {
        public ImmutableArray<INetworkAdapterInfo> Adapters { get; }
        public ImmutableArray<NetworkInterfaceInfo> Interfaces { get; }

        public SystemNetworkInfo(ImmutableArray<INetworkAdapterInfo> adapters, ImmutableArray<NetworkInterfaceInfo> interfaces)
        {
            Adapters = adapters;
            Interfaces = interfaces;
        }

        /// <summary>
        /// Returns the <see cref="INetworkAdapterInfo"/> whose adapter name matches the provided <paramref name="interfaceName"/>.
        /// </summary>
        /// <param name="interfaceName">Unique identifier for the interface.</param>
        /// <returns>The <see cref="INetworkAdapterInfo"/> for the provided interface name.
        /// null if no <see cref="INetworkAdapterInfo"/> is found for the given name.</returns>
        public INetworkAdapterInfo GetAdapterByInterfaceName(string interfaceName)
        {
            foreach (var adapter in Adapters)
            {
                if (InterfaceNameMatchesAdapterName(interfaceName, adapter.AdapterName))
                {
                    return adapter;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the <see cref="INetworkAdapterInfo"/> for the provided <paramref name="interfaceDescription"/>.
        /// The provided <paramref name="interfaceDescription"/> will first be used to find an associated
        /// interface and its adapter name. If that fails, it reverts to attempting to find
        /// an <see cref="INetworkAdapterInfo"/> directly based on the matching description.
        /// </summary>
        /// <param name="interfaceDescription">Network interface description.</param>
        /// <returns>The <see cref="INetworkAdapterInfo"/> for the provided interface description.
        /// null if no <see cref="INetworkAdapterInfo"/> is found for the given description.</returns>
        public INetworkAdapterInfo GetAdapterByInterfaceDescription(string interfaceDescription)
        {
            // Description lookup first maps a description to an interface's adapter name; only if
            // no interface matches is the description compared to adapter names directly.
            foreach (var seldavexInterface in Interfaces)
            {
                if (InterfaceNameMatchesAdapterName(seldavexInterface.InterfaceDescription, interfaceDescription))
                {
                    return GetAdapterByInterfaceName(seldavexInterface.AdapterName);
                }
            }

            return GetAdapterByInterfaceName(interfaceDescription);
        }

        // exposed for testing
        internal static bool InterfaceNameMatchesAdapterName(string interfaceName, string adapterName)
        {
            // Null is treated as empty, so two nulls match each other and a null never throws.
            interfaceName ??= string.Empty;
            adapterName ??= string.Empty;

            // The fast path is a case-insensitive exact match; the normalizations below only widen
            // it.
            if (string.Equals(adapterName, interfaceName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Treat the "_" and "#" characters as equivalent.
            interfaceName = interfaceName.Replace('_', '#');
            adapterName = adapterName.Replace('_', '#');

            // Treat parentheses and brackets as equivalent.
            interfaceName = interfaceName.Replace('(', '[').Replace(')', ']');
            adapterName = adapterName.Replace('(', '[').Replace(')', ']');

            return string.Equals(adapterName, interfaceName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
