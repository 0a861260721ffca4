using Microsoft.Extensions.Logging;
using System;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder
{
    /// <summary>
    /// Factory for creating a log parser for backgrounder log file messages.
    /// </summary>
    public class BackgrounderLogParserFactory
    {
        /// <summary>
        /// Gets a new log parser for backgrounder log file messages.
        /// </summary>
        /// <param name="serverInfo"><see cref="ITableauAgentServerInfo"/> containing information about the server.</param>
        /// <param name="agentKey">Identifier for the source of the log messages.</param>
        /// <param name="logger">Logger for writing information messages and reporting errors.</param>
        /// <returns>The new log parser.</returns>
        public static ILogParser<BackgroundJobLogMessage> GetParser(ITableauAgentServerInfo serverInfo, Guid agentKey, ILogger logger)
        {
            // serverInfo is checked here because its Version is read on the next line; agentKey
            // and logger are passed through unchecked, so any check on them happens inside the
            // parser.
            Guard.AgainstNull(serverInfo, nameof(serverInfo));

            // Each call builds a fresh parser, so callers that hold one parser per log source do
            // not share state through this factory.
            return new BackgrounderLogParser(agentKey, logger, serverInfo.Version);
        }
    }
}
