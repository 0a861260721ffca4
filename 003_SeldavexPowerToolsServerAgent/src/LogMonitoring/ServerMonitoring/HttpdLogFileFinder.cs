/*
 * Finds gateway access logs: files matching access*.log in the Http log directory, tied to the
 * gateway process defined in the server info.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring
{
    public class HttpdLogFileFinder : DirectoryLogFileFinder
    {
        public HttpdLogFileFinder(ITableauAgentServerInfo serverInfo, IFileSystem fileSystem, ILogger logger)
            : base(
                serverInfo.GetLogDirectory(LogGenerator.Http),
                LogGenerator.Http,
                serverInfo.DefinedProcesses.Gateway,
                fileSystem,
                logger,
                "access*.log"
            )
        {
        }

        /// <summary>
        /// Holds the same wildcard text the constructor passes to the base, but the constructor
        /// uses its own literal, so the two must be kept equal by hand.
        /// </summary>
        public const string SEARCH_PATTERN = "access*.log";
    }
}
