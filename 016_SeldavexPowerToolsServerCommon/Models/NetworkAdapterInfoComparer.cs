using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Network adapters are the same when their names (case-sensitive) and bandwidths are equal.
    /// </summary>
    public sealed class NetworkAdapterInfoComparer : IEqualityComparer<INetworkAdapterInfo>
    {
        public static NetworkAdapterInfoComparer Default { get; } = new NetworkAdapterInfoComparer();

        public bool Equals(INetworkAdapterInfo x, INetworkAdapterInfo y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return string.Equals(x.AdapterName, y.AdapterName, StringComparison.Ordinal) && x.Bandwidth == y.Bandwidth;
        }

        public int GetHashCode(INetworkAdapterInfo obj) => HashCode.Combine(obj.AdapterName, obj.Bandwidth);
    }
}
