using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Security;

namespace Seldavex.PowerTools.Server.Agent.Configuration
{
    /// <summary>
    /// Combines the agent, web and application settings with the setup-only values needed to run
    /// the web process and accept calls from the master.
    /// </summary>
    public interface ISetupSettings : IRmtApplicationSettings, IWebSettings, IAgentSettings
    {
        /// <summary>Whether the agent should run the web process.</summary>
        bool RunWebProcess { get; set; }

        bool RunBackgroundProcess { get; set; }

        LogLevel BackgroundLogLevel { get; }

        new MessageQueueClientConfiguration MessageQueue { get; set; }

        Task SaveAsync(CancellationToken cancel, bool reloadValues = true);

        /// <summary>
        /// Thumbprint of the master certificate. Used by the agent for api endpoint authentication. This is usually the secondary cert from the master's data encryption key
        /// </summary>
        string MasterCertificateThumbprint { get; set; }
    }
}
