using System;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Host.Service;

namespace Seldavex.PowerTools.Server.Agent.Host
{
    /// <summary>
    /// Runs or manages the agent host service.
    /// </summary>
    public class AgentHostServiceRunner : BaseHostServiceRunner<AgentHostService>
    {
        /// <summary>
        /// The agent service runs as a local user unless the install arguments name another account.
        /// </summary>
        protected override WindowsServiceUserType DefaultUserType => WindowsServiceUserType.LocalUser;

        public AgentHostServiceRunner(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
    }
}
