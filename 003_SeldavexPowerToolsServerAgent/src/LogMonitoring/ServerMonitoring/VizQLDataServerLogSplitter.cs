/*
 * Splits data server VizQL logs the same way, pairing files in the data server log directory with
 * the defined data server processes.
 */
using System.Text.RegularExpressions;
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring
{
    public class VizQLDataServerLogSplitter : DirectoryLogSplitter
    {
        /// <summary>
        /// dataserver_3-1.txt gives nodeIndex 3 and procIndex 1, and nativeapi_dataserver_0.txt
        /// only procIndex 0; a date or date-and-time suffix may come before .txt.
        /// </summary>
        private static readonly Regex FILE_INDEX_REGEX = new Regex(@"^(nativeapi_)?dataserver_(((?'nodeIndex'\d+)\-(?'procIndex'\d+))|(?'procIndex'\d+))(_(\d{4}_\d{1,2}_\d{1,2}(_\d{1,2}_\d{1,2}_\d{1,2})?))?.txt$", RegexOptions.Compiled);

        public VizQLDataServerLogSplitter(ITableauAgentServerInfo serverInfo,
            IFileSystem fileSystem,
            ILogger log)
            : base(serverInfo.GetLogDirectory(LogGenerator.VizqlDataServer), LogGenerator.VizqlDataServer, FILE_INDEX_REGEX, fileSystem, log, serverInfo.DefinedProcesses.DataServers)
        { }
    }
}
