/*
 * Builds one log file finder per standalone gateway log directory, pairing the i-th configured
 * gateway directory with the i-th defined gateway process. The constructor fixes the base
 * directory, the process definitions and the full directory paths from the server info, and
 * SplitLogs checks the disk again on each call. Missing gateway directories are logged and
 * skipped, and the scan stops once existing directories outnumber the processes. A caught
 * exception is logged and yields an empty list, dropping any finders already built.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring.ServerMonitoring
{
    public class StandaloneGatewayLogFileSplitter : ILogSplitter
    {
        public const string GATEWAY_FRAGMENT = "gateway_";

        private readonly IFileSystem _fileSystem;
        private readonly ILogger _logger;
        private readonly string _baseDir;
        private ImmutableArray<ITableauProcessDefinition> _procs;
        private ImmutableArray<string> _gatewayDirNames;

        public StandaloneGatewayLogFileSplitter(
            ITableauAgentServerInfo serverInfo,
            IFileSystem fileSystem,
            ILogger logger)
        {
            _logger = logger;
            _fileSystem = fileSystem;
            _baseDir = Guard.AgainstNullEmptyOrWhiteSpace(serverInfo.GetLogDirectory(LogGenerator.StandaloneGateway), nameof(_baseDir));
            _procs = serverInfo.DefinedProcesses.StandaloneGateways;
            // Each gateway id becomes a gateway_-prefixed subdirectory of the base directory, e.g.
            // base /logs with ids 1 and 2 gives /logs/gateway_1 and /logs/gateway_2, with the
            // platform's separator.
            _gatewayDirNames = ImmutableArray.ToImmutableArray(serverInfo.StandaloneGatewayIds.Select(id => Path.Combine(_baseDir, GATEWAY_FRAGMENT + id)));
        }

        public List<ILogFileFinder> SplitLogs(IComparer<string> fileSorter = null)
        {
            try
            {
                if (!string.IsNullOrEmpty(_baseDir) && _fileSystem.Directory.Exists(_baseDir))
                {
                    var logFileFinders = new List<ILogFileFinder>();
                    // Starts at -1 and is incremented before any skip, so a missing directory
                    // still uses up its process slot and later directories stay paired with the
                    // process at the same position.
                    int currentProcCounter = -1;
                    foreach (var gatewayDir in _gatewayDirNames)
                    {
                        ++currentProcCounter;

                        if (!_fileSystem.Directory.Exists(gatewayDir))
                        {
                            _logger.LogWarning("Expected independent gateway log directory \"{0}\" not found.", gatewayDir);
                            continue;
                        }

                        // Checked only for directories that exist: with three existing directories
                        // and two processes, the third one ends the loop.
                        if (currentProcCounter >= _procs.Length)
                        {
                            _logger.LogWarning("More log directories present in config ({0}) than defined processes ({1})", currentProcCounter, _procs.Length);
                            break;
                        }

                        // The finder gets the search pattern access*.log and the caller's optional
                        // sorter.
                        logFileFinders.Add(new DirectoryLogFileFinder(gatewayDir, LogGenerator.StandaloneGateway, _procs[currentProcCounter], _fileSystem, _logger,
                            "access*.log", fileSorter));
                    }

                    return logFileFinders;

                }
            }
            catch (DirectoryNotFoundException)
            {
                _logger.LogWarning(PTEventId.ErrorWatchingTableauServerLogs, "Skipping log finding for directory {0} - directory does not exist.", _baseDir);
            }
            catch (Exception e)
            {
                _logger.LogError(PTEventId.ErrorWatchingTableauServerLogs, e, "There was an error accessing {logDirectory}. Directory will not be watched.", _baseDir);
            }

            // Reached when the base directory is absent or an exception was caught.
            return new List<ILogFileFinder>();
        }
    }
}
