/*
 * Splits backgrounder VizQL logs by handing DirectoryLogSplitter the backgrounder log directory, a
 * file-name pattern and the defined backgrounder processes.
 */
using System.IO.Abstractions;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring
{
    public class VizQLBackgrounderLogSplitter : DirectoryLogSplitter
    {
        /// <summary>
        /// backgrounder_1-0.txt gives nodeIndex 1 and procIndex 0, and nativeapi_backgrounder_2.txt
        /// only procIndex 2; an optional underscore-separated date, or date and time, may precede
        /// .txt.
        /// </summary>
        private static readonly Regex FILE_INDEX_REGEX = new Regex(@"^^(nativeapi_)?backgrounder_(((?'nodeIndex'\d+)\-(?'procIndex'\d+))|(?'procIndex'\d+))(_(\d{4}_\d{1,2}_\d{1,2}(_\d{1,2}_\d{1,2}_\d{1,2})?))?.txt$", RegexOptions.Compiled);

        public VizQLBackgrounderLogSplitter(ITableauAgentServerInfo serverInfo,
            IFileSystem fileSystem,
            ILogger log)
            : base (serverInfo.GetLogDirectory(LogGenerator.VizqlBackgrounder), LogGenerator.VizqlBackgrounder, FILE_INDEX_REGEX, fileSystem, log, serverInfo.DefinedProcesses.Backgrounders)
        { }
    }
}
