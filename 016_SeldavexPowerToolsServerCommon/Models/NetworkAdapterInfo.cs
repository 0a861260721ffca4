namespace Seldavex.PowerTools.Server.Common.Models
{
    public class NetworkAdapterInfo : INetworkAdapterInfo
    {
        public NetworkAdapterInfo(string adapterName, long bandwidth)
        {
            AdapterName = adapterName;
            Bandwidth = bandwidth;
        }

        public string AdapterName { get; }

        public long Bandwidth { get; }

        public override string ToString() => $"{AdapterName} ({Bandwidth} bit/s)";
    }
}
