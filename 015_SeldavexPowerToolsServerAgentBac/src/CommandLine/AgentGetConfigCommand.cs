/*
 * Lets the get-config command read agent settings, limited to the list that
 * AgentCliAccessibleConfigSettings returns for the current setup settings.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine
{
    public class AgentGetConfigCommand : BaseGetConfigCommand<ISetupSettings>
    {
        public AgentGetConfigCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger)
        {
        }

        /// <summary>
        /// This uses the same list as the set-config command, so a setting added there becomes both
        /// readable and writable from the command line.
        /// </summary>
        protected override IEnumerable<ISetting> GetAllSettings(ISetupSettings settings)
        {
            return AgentCliAccessibleConfigSettings.KnownSettings(settings);
        }
    }
}
