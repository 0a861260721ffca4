namespace Seldavex.PowerTools.Server.Agent.Background.SystemTracking
{
    /// <summary>
    /// This machine's network adapters, read once and kept until refreshed.
    /// </summary>
    public interface ISystemNetworkInfoCache
    {
        SystemNetworkInfo Get();

        SystemNetworkInfo Refresh();
    }
}
