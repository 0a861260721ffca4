using System.Collections.Generic;
using Seldavex.PowerTools.Server.Common.CommandLine;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// Runs one shell query and splits its output into entries.
    /// </summary>
    public interface ILinuxPerformanceRetriever
    {
        List<string> Get();
    }

    /// <summary>
    /// Creates the retriever of a query.
    /// </summary>
    public interface ILinuxPerformanceRetrieverFactory
    {
        ILinuxPerformanceRetriever Create(string query, IExternalCommandRunner commandRunner, ILogger logger);
    }
}
