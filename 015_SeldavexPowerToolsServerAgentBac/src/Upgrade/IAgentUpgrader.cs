using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Agent.Background.Upgrade
{
    /// <summary>
    /// Brings the agent's settings in line with what the server version expects.
    /// </summary>
    public interface IAgentUpgrader
    {
        Task UpgradeAsync(CancellationToken cancel);
    }
}
