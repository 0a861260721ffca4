/*
 * Lists the files in one directory that match a search pattern and turns each into a log source
 * tagged with the generator and the process index. The overridable name filter splits the files:
 * GetLogSources returns the ones it accepts and GetIgnoredLogSources returns the rest. Both lists
 * are ordered by the file name sorter. A missing directory or any enumeration error yields an
 * empty list, and the error is logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

using NewRelic.Api.Agent;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
    public class DirectoryLogFileFinder : ILogFileFinder
    {
        private readonly string _searchPattern;

        private readonly ITableauProcessDefinition _proc;

        private readonly IComparer<string> _fileNameSorter;

        private readonly IFileSystem _fileSystem;

        private readonly ILogger _logger;

        protected string Directory { get; }

        public LogGenerator Generator { get; }

        public DirectoryLogFileFinder(
            string directory,
            LogGenerator generator,
            ITableauProcessDefinition proc,
            IFileSystem fileSystem,
            ILogger logger,
            string searchPattern = "*",
            IComparer<string> fileNameSorter = null)
        {
            Directory = directory;
            // The default sorter puts names containing a year-month-day stamp first, ordered by
            // that stamp, and puts names without one after them.
            _fileNameSorter = fileNameSorter ?? DateFileNameComparer.Default;
            Generator = generator;
            _searchPattern = searchPattern;
            _proc = proc;
            _fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
            _logger = Guard.AgainstNull(logger, nameof(logger));
        }

        /// <summary>
        /// Subclasses override this to choose which files are watched. The base accepts every file,
        /// so GetIgnoredLogSources returns nothing here.
        /// </summary>
        protected virtual bool IncludeLogFile(string fileName)
        {
            return true;
        }

        public IEnumerable<ILogSource> GetLogSources()
        {
            return GetLogSources(IncludeLogFile);
        }

        public IEnumerable<ILogSource> GetIgnoredLogSources()
        {
            // Negating the same predicate puts each enumerated file in exactly one of the two
            // lists.
            return GetLogSources(x => !IncludeLogFile(x));
        }

        [Trace]
        private IEnumerable<ILogSource> GetLogSources(Func<string, bool> fileNameFilter)
        {
            // A missing directory returns quietly. The DirectoryNotFoundException handler below
            // still covers the directory disappearing after this check.
            if (_fileSystem.Directory.Exists(Directory) == false)
            {
                return Enumerable.Empty<ILogSource>();
            }

            try
            {
                // ToList forces enumeration inside the try, so I/O exceptions reach the handlers
                // below. A lazy sequence would throw later, in the caller's loop.
                return _fileSystem.Directory.EnumerateFiles(Directory, _searchPattern)
                    .Where(fileNameFilter)
                    .OrderBy(x => x, _fileNameSorter)
                    .Select(x => (ILogSource)new LogSource(Generator, x, _proc?.Index))
                    .ToList();
            }
            catch (DirectoryNotFoundException)
            {
                // Likely the generator does not have logging enabled. This is probably normal
                // for some process definitions. This might not be desired but it is also normal
                // for sites that choose to turn on or off certain logging dynamically.
                _logger.LogWarning(
                    PTEventId.ErrorWatchingTableauServerLogs,
                    "Skipping log finding for directory {0} - directory does not exist.",
                    Directory);
            }
            catch (Exception ex)
            {
                _logger.LogError(PTEventId.ErrorWatchingTableauServerLogs, ex, "There was an error accessing {logDirectory}. Directory will not be watched.", Directory);
            }

            return Enumerable.Empty<ILogSource>();
        }

        public override string ToString()
        {
            // For example, directory "logs" and pattern "*.txt" combine to "logs" plus the
            // platform separator plus "*.txt".
            return Path.Combine(Directory, _searchPattern);
        }
    }
}
