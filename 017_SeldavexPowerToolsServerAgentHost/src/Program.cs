using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Configuration.ChangeDetection;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common.Host;

namespace Seldavex.PowerTools.Server.Agent.Host
{
    public static class Program
    {
        /// <summary>
        /// Names the machine-wide mutex that keeps a second agent host from running.
        /// </summary>
        public const string APP_KEY = "b6f3c2de-4a1f-4e57-9d0b-7c2a91e5f0a4";

        public static async Task Main(string[] args)
        {
            // Must come first so verbose output covers startup.
            HostingEnvironmentHelper.ProcessVerboseFlag(args);

            await HostApplication<SetupSettings>.RunAsync<AgentHostCommandProcessor, AgentHostServiceRunner, AgentHostService>(
                args,
                APP_KEY,
                (services, startupConfig, bootstrapLog) => services.AddAgentHostServices(
                    startupConfig,
                    // The host log level is a member of the concrete settings only.
                    s => ((SetupSettings)s).HostLogLevel,
                    HostApplication<SetupSettings>.LOG_SUBDIR,
                    bootstrapLog).AddSingleton<IConfigChangeEventNotifier, SettingsFileChangeNotifier>());
        }
    }
}
