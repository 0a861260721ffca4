/*
 * Entry point of the background process. It applies the verbose flag, records whether it runs in
 * admin mode or as the background executable, then runs AgentBackgroundApplication with the same
 * arguments.
 */
using System.Threading.Tasks;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Agent.Background
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            HostingEnvironmentHelper.ProcessVerboseFlag(args);
            HostingEnvironmentHelper.CurrentRmtEntryExecutable = HostingEnvironmentHelper.IsInPtsAdminMode() ? RmtEntryExecutable.PtsAdmin : RmtEntryExecutable.AgentBackground;

            var serviceApplication = new AgentBackgroundApplication();
            await serviceApplication.RunAsync(args);
        }
    }
}
