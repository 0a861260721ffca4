namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// A network interface of the machine as the operating system lists it.
    /// </summary>
    public class NetworkInterfaceInfo
    {
        public NetworkInterfaceInfo(string adapterId, string adapterName, string interfaceDescription, long bandwidth)
        {
            AdapterId = adapterId;
            AdapterName = adapterName;
            InterfaceDescription = interfaceDescription;
            Bandwidth = bandwidth;
        }

        public string AdapterId { get; }

        public string AdapterName { get; }

        public string InterfaceDescription { get; }

        /// <summary>
        /// Bandwidth in bits per second.
        /// </summary>
        public long Bandwidth { get; }
    }
}
