/*
 * Splits vizportal logs through DirectoryLogSplitter, pairing files in the vizportal log directory
 * with the defined application server processes.
 */
using System.IO.Abstractions;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring
{
    public class VizportalLogSplitter : DirectoryLogSplitter
    {
        /// <summary>
        /// nodeName is greedy, so the last hyphen before the digits splits it:
        /// vizportal_app-node-3.log gives nodeName app-node and procIndex 3. There is no end
        /// anchor, so text after .log or its date suffix still matches.
        /// </summary>
        private static readonly Regex FILE_INDEX_REGEX = new Regex(@"^vizportal_((?'nodeName'\S+)\-(?'procIndex'\d+))\.log(\.(\d{4}-\d{1,2}-\d{1,2}))?", RegexOptions.Compiled);

        public VizportalLogSplitter(ITableauAgentServerInfo serverInfo,
            IFileSystem fileSystem,
            ILogger log)
            : base(serverInfo.GetLogDirectory(LogGenerator.Vizportal), LogGenerator.Vizportal, FILE_INDEX_REGEX, fileSystem, log, serverInfo.DefinedProcesses.ApplicationServers)
        { }
    }
}
