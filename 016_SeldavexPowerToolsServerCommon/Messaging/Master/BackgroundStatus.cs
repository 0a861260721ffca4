using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Common.Messaging.Master
{
    /// <summary>
    /// Asks the master whether its background work runs.
    /// </summary>
    public class BackgroundStatusRequest
    {
    }

    public class BackgroundStatusResponse
    {
        public MasterBackgroundStatus Status { get; set; }
    }
}
