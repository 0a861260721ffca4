/*
 * Builds a directory log splitter for backgrounder logs from the server info's backgrounder log
 * directory and defined backgrounder processes, plus a regex that reads process identity from file
 * names.
 */
using System.IO.Abstractions;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring
{
    public class BackgrounderLogSplitter : DirectoryLogSplitter
    {
        /// <summary>
        /// For backgrounder_node1-2.log the greedy nodeName backs off to the last hyphen, giving
        /// nodeName node1 and procIndex 2; an optional dotted date suffix may follow .log.
        /// </summary>
        private static readonly Regex FILE_INDEX_REGEX = new Regex(
            @"^backgrounder_((?'nodeName'\S+)\-(?'procIndex'\d+))\.log(\.(\d{4}-\d{1,2}-\d{1,2}))?",
            RegexOptions.Compiled
        );

        public BackgrounderLogSplitter(ITableauAgentServerInfo serverInfo, IFileSystem fileSystem, ILogger log)
            : base(
                serverInfo.GetLogDirectory(LogGenerator.Backgrounder),
                LogGenerator.Backgrounder,
                FILE_INDEX_REGEX,
                fileSystem,
                log,
                serverInfo.DefinedProcesses.Backgrounders
            )
        {
        }
    }
}
