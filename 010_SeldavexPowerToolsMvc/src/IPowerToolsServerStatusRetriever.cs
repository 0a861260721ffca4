using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// Gives the status and run mode of the server application.
    /// </summary>
    public interface IPowerToolsServerStatusRetriever
    {
        Task<PowerToolsServerStatusInfo> GetAsync();
    }
}
