/*
 * Adapts the shared service setup command for the agent. The account type defaults to a local
 * user, and the virtual service account type is refused with a message that points to the help
 * documents.
 */
using System;
using System.IO.Abstractions;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Service;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    public class AgentServiceSetupCommand : BaseServiceSetupCommand
    {
        public override WindowsServiceUserType DefaultUserType => WindowsServiceUserType.LocalUser;

        /// <summary>
        /// Only VirtualServiceAccount is rejected. Every other user type, including the default
        /// LocalUser, passes.
        /// </summary>
        protected override bool IsUserTypeValid()
        {
            if (UserType == WindowsServiceUserType.VirtualServiceAccount)
            {
                Output.WriteErrorLine("Virtual user account is not supported.  Use a local system, local service, local user, or domain user account instead. For more information, see...\r" +
                                      LinkToWebHelpDocuments);
                return false;
            }

            return true;
        }

        public AgentServiceSetupCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter? output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
        }
    }
}
