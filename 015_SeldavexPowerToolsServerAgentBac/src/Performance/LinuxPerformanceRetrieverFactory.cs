/*
 * Builds a LinuxPerformanceRetriever for each query through its /bin/bash constructor, so callers
 * depending on ILinuxPerformanceRetrieverFactory get shell-run queries.
 */
using Seldavex.PowerTools.Server.Common.CommandLine;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    public class LinuxPerformanceRetrieverFactory : ILinuxPerformanceRetrieverFactory
    {
        public ILinuxPerformanceRetriever Create(
            string query, IExternalCommandRunner commandRunner, ILogger logger) =>
                new LinuxPerformanceRetriever(query, commandRunner, logger);
    }
}
