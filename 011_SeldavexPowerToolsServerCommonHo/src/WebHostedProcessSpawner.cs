/*
 * Specializes the base process spawner so each new process is started as a self-hosted web
 * process. It hands HostedProcess.StartSelfHostedWeb the executable name, directory, environment
 * variables, shutdown callback and logger kept by the base class, plus a server URL factory stored
 * here.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools;
using System.Threading;

namespace Seldavex.PowerTools.Server.Common.Host
{
    public sealed class WebHostedProcessSpawner : HostedProcessSpawner
    {

        #region Private Fields

        /// <summary>
        /// The constructor stores this without a null check, and it is passed on uninvoked, so
        /// producing the URL is left to StartSelfHostedWeb rather than fixed when the spawner is
        /// built.
        /// </summary>
        private readonly Func<string> _serverUrlFactory;

        #endregion

        #region Constructors

        public WebHostedProcessSpawner(string applicationName,
                                       string exeName,
                                       string exeDirectory,
                                       Dictionary<string, string> envVars,
                                       Func<CancellationToken, Task<bool>> publishShutdownMessage,
                                       ILogger logger,
                                       Func<string> serverUrlFactory)
            : base(applicationName, exeName, exeDirectory, envVars, publishShutdownMessage, logger)
        {
            _serverUrlFactory = serverUrlFactory;
        }

        #endregion


        protected override HostedProcess StartNewProcess()
        {
            return HostedProcess.StartSelfHostedWeb(ExeName, _serverUrlFactory, PublishShutdownMessage, Logger, ExeDirectory, EnvironmentVariables);
        }

    }
}
