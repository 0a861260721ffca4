/*
 * Builds a directory log splitter for Hyper data engine logs from the server info's DataEngine log
 * directory and defined Hyper processes, plus a regex that reads indexes from file names.
 */
using System.IO.Abstractions;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring
{
    public class HyperLogSplitter : DirectoryLogSplitter
    {
        /// <summary>
        /// Two name forms match: hyper_3-7.log gives nodeIndex 3 and procIndex 7, while hyper_5.log
        /// gives only procIndex 5. Either form may carry an underscore-separated date, optionally
        /// with a time, before the log extension.
        /// </summary>
        private static readonly Regex FILE_INDEX_REGEX = new Regex(
            @"^hyper_(((?'nodeIndex'\d+)\-(?'procIndex'\d+))|(?'procIndex'\d+))(_(\d{4}_\d{1,2}_\d{1,2}(_\d{1,2}_\d{1,2}_\d{1,2})?))?.log",
            RegexOptions.Compiled
        );

        public HyperLogSplitter(ITableauAgentServerInfo serverInfo, IFileSystem fileSystem, ILogger logger)
            : base(
                serverInfo.GetLogDirectory(LogGenerator.DataEngine),
                LogGenerator.DataEngine,
                FILE_INDEX_REGEX,
                fileSystem,
                logger,
                serverInfo.DefinedProcesses.Hypers
            )
        {
        }
    }
}
