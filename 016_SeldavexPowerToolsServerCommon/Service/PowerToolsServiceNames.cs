namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Names under which the services are installed.
    /// </summary>
    public static class PowerToolsServiceNames
    {
        public const string AGENT_SERVICE = "seldavex-rmt-agent";
    }
}
