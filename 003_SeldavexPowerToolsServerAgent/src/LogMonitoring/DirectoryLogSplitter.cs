/*
 * Groups the files of one directory by the process index captured from their names, and builds one
 * file finder per process that has at least one matching file. The constructor indexes the given
 * process definitions. For each one it derives a copy of the file-name pattern in which the
 * process-index group is replaced by that process's literal index. SplitLogs lists and optionally
 * sorts the file names, matches them against the shared pattern and maps each match to its process
 * group through FindGroup. It then hands the directory, generator, file system, logger and sorter
 * to the finder of each distinct group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
   /// <summary>
   /// Splits the logs from a directory based on the details in a file name. 
   /// </summary>
   public class DirectoryLogSplitter : ILogSplitter
   {
      private readonly string _directory;
      private readonly LogGenerator _logGenerator; 
      private readonly Regex _fileRegex;
      private readonly IFileSystem _fileSystem;
      private readonly ILogger _logger;

      /// <summary>
      /// Keyed by process Index; ToDictionary throws if two definitions share an index, so indexes
      /// must be unique.
      /// </summary>
      private readonly Dictionary<uint, ITableauProcessDefinition> _procsByIndex;
      private readonly Dictionary<ITableauProcessDefinition, ProcessLogGroup> _logGroupsByProcess;

      private const string NODE_INDEX_REGEX_GROUP_NAME = "nodeIndex";
      private const string NODE_NAME_REGEX_GROUP_NAME = "nodeName";
      private const string PROCESS_INDEX_REGEX_GROUP_NAME = "procIndex";

      private const string NODE_NAME_REGEX_GROUP = "(?'nodeName'\\S+)";
      private const string NODE_INDEX_REGEX_GROUP = "(?'nodeIndex'\\d+)"; 
      private const string PROCESS_INDEX_REGEX_GROUP = "(?'procIndex'\\d+)"; 
      private const string NODE_AND_PROCESS_INDEX_REGEX = "((?'nodeIndex'\\d+)\\-(?'procIndex'\\d+))";
      /// <summary>
      /// Both alternatives name the procIndex group, so "2-5" and a bare "5" both yield process
      /// index 5, and both occurrences of the group text are replaced when a group pattern is
      /// built.
      /// </summary>
      public const string NODE_AND_OR_PROCESS_INDEX_REGEX = "(((?'nodeIndex'\\d+)\\-(?'procIndex'\\d+))|(?'procIndex'\\d+))";
      public const string NODE_NAME_AND_PROCESS_INDEX_REGEX = "((?'nodeName'\\S+)\\-(?'procIndex'\\d+))";

      public DirectoryLogSplitter(string directory, LogGenerator logGenerator, Regex regex, IFileSystem fileSystem, ILogger logger, IEnumerable<ITableauProcessDefinition> procs)
      {
         _directory = directory;
         _logGenerator = logGenerator; 
         _fileRegex = regex;
         _fileSystem = Guard.AgainstNull(fileSystem, nameof(fileSystem));
         _logger = logger;
         // With no process definitions both maps stay empty, so FindGroup never finds a group and
         // SplitLogs returns an empty list.
         if (procs.IsNullOrEmpty())
         {
            _procsByIndex = new Dictionary<uint, ITableauProcessDefinition>();
            _logGroupsByProcess = new Dictionary<ITableauProcessDefinition, ProcessLogGroup>();
         }
         else
         {
            _procsByIndex = procs.ToDictionary(p => p.Index);
            _logGroupsByProcess = procs.ToDictionary(p => p, p => new ProcessLogGroup(p, regex));
         }
      }

      /// <summary>
      /// Returns null when procIndex did not take part in the match, is empty, or names an index
      /// missing from _procsByIndex; a value too large for uint makes Parse throw, which SplitLogs
      /// catches and turns into an empty list.
      /// </summary>
      private ProcessLogGroup? FindGroup(Match match)
      {
         var indexGroup = match.Groups[PROCESS_INDEX_REGEX_GROUP_NAME];
         if (indexGroup.Success && !string.IsNullOrEmpty(indexGroup.Value))
         {
            var index = uint.Parse(indexGroup.Value, PTCulture.Default);
            if (_procsByIndex.ContainsKey(index))
            {
               return _logGroupsByProcess[_procsByIndex[index]];
            }
         }

         return null;
      }

      /// <summary>
      /// SplitLogs deduplicates groups in a HashSet using the struct's default field-by-field
      /// equality; because FindGroup hands back the same stored Process and Regex instances for an
      /// index, many files of one process collapse to one group.
      /// </summary>
      struct ProcessLogGroup
      {
         public readonly ITableauProcessDefinition Process;
         public readonly Regex FileNameRegex;
         public ProcessLogGroup(ITableauProcessDefinition proc, Regex baseRegex)
         {
            Process = proc;
            // Swaps the literal group text for the index, e.g. base
            // ((?'nodeIndex'\d+)\-(?'procIndex'\d+)) with index 3 becomes ((?'nodeIndex'\d+)\-3);
            // a base pattern lacking that exact text is kept unchanged.
            string regExStr = baseRegex.ToString().Replace(PROCESS_INDEX_REGEX_GROUP, 
               proc.Index.ToString(PTCulture.Default), StringComparison.Ordinal);
            FileNameRegex = new Regex(regExStr);
         }

         public ILogFileFinder BuildFinder(string directory, LogGenerator generator, IFileSystem fileSystem, ILogger logger, IComparer<string> fileNameSorter= null)
         {
            return new RegexLogFileFinder(directory, generator, Process, fileSystem, logger, FileNameRegex, fileNameSorter);
         }
      }

      public List<ILogFileFinder> SplitLogs(IComparer<string> fileSorter = null)
      {
         try
         {
            if (!string.IsNullOrEmpty(_directory) && _fileSystem.Directory.Exists(_directory))
            {
               // Only bare file names are matched, never full paths.
               var files = _fileSystem.Directory.GetFiles(_directory)
                  .Select(Path.GetFileName).ExceptNulls(); 

               // Sorting here changes only the order of matches and warnings; the same sorter is
               // also passed to each finder.
               if (fileSorter != null)
               {
                  files = files.OrderBy(x => x, fileSorter).ToArray();
               }

               var matches = files.Select(file => _fileRegex.Match(file))
                  .Where(match => match.Success).ToArray();

               var groups = new HashSet<ProcessLogGroup>();
               foreach (var match in matches)
               {
                  var group = FindGroup(match);
                  if (!group.HasValue)
                  {
                     _logger.LogWarning("No process information found for file \"{0}\". File will not be watched.",
                        match.Value);
                  }
                  else
                  {
                     groups.Add(group.Value); 
                  }
               }

               // One finder per distinct process, ordered by index, e.g. files for indexes 2, 0, 2
               // give finders for 0 then 2.
               return groups
                  .OrderBy(logGroup => logGroup.Process?.Index) 
                  .Select(logGroup => logGroup.BuildFinder(_directory, _logGenerator, _fileSystem, _logger, fileSorter))
                  .ToList();
            }
         }
         catch (DirectoryNotFoundException)
         {
            _logger.LogWarning(PTEventId.ErrorWatchingTableauServerLogs, 
               "Skipping log finding for directory {0} - directory does not exist.", _directory);
         }
         catch (Exception ex)
         {
            _logger.LogError(PTEventId.ErrorWatchingTableauServerLogs,
               ex,
               "There was an error accessing {logDirectory}. Directory will not be watched.",
               _directory);
         }

         // A missing, empty or unreadable directory ends here with an empty list rather than an
         // exception.
         return new List<ILogFileFinder>();
      }
   }
}
