using System;

namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// The operating system of a server, as its system specs report it.
    /// </summary>
    public class OperatingSystemInfo
    {
        public OperatingSystemInfo(string friendlyName, PlatformID? id, Version version)
        {
            FriendlyName = friendlyName;
            Id = id;
            Version = version;
        }

        public string FriendlyName { get; }

        public PlatformID? Id { get; }

        public Version Version { get; }
    }
}
