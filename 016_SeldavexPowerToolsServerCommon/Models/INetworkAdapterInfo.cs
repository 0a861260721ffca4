namespace Seldavex.PowerTools.Server.Common.Models
{
    public interface INetworkAdapterInfo
    {
        string AdapterName { get; }

        /// <summary>
        /// Bandwidth in bits per second.
        /// </summary>
        long Bandwidth { get; }
    }
}
