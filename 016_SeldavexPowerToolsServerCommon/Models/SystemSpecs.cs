using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// The hardware and operating system of a machine.
    /// </summary>
    public class SystemSpecs
    {
        public List<Cpu> Cpus { get; set; } = new List<Cpu>();

        /// <summary>
        /// Memory in KB.
        /// </summary>
        public long Ram { get; set; }

        public List<INetworkAdapterInfo> NetworkAdapters { get; set; } = new List<INetworkAdapterInfo>();

        public string OperatingSystemFriendlyName { get; set; }

        public PlatformID? OperatingSystemID { get; set; }

        public Version OperatingSystemVersion { get; set; }
    }
}
