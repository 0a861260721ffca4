/*
 * Splits VizQL server logs through DirectoryLogSplitter, matching file names in the VizQL server
 * log directory against the defined VizQL server processes.
 */
using System.IO.Abstractions;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring
{
    public class VizQLServerLogSplitter : DirectoryLogSplitter
    {
        /// <summary>
        /// Read once per constructor call; vizqlserver_1-2.txt gives nodeIndex 1 and procIndex 2,
        /// and a date suffix may precede .txt.
        /// </summary>
        private static Regex FILE_INDEX_REGEX => new Regex(@"^(nativeapi_)?vizqlserver_(((?'nodeIndex'\d+)\-(?'procIndex'\d+))|(?'procIndex'\d+))(_(\d{4}_\d{1,2}_\d{1,2}(_\d{1,2}_\d{1,2}_\d{1,2})?))?.txt$", RegexOptions.Compiled);

        public VizQLServerLogSplitter(ITableauAgentServerInfo serverInfo,
            IFileSystem fileSystem,
            ILogger log)
            : base(serverInfo.GetLogDirectory(LogGenerator.VizqlServer), LogGenerator.VizqlServer, FILE_INDEX_REGEX, fileSystem, log, serverInfo.DefinedProcesses.VizQLServers)
        { }
    }
}
