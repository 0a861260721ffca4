using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Server.Common.Processing.StatusChanges
{
    /// <summary>
    /// Holds the last status the central server announced, for code that must wait for a healthy server.
    /// </summary>
    public interface IPowerToolsServerStatusCache
    {
        void SetStatus(PowerToolsServerStatusInfo status);
    }
}
