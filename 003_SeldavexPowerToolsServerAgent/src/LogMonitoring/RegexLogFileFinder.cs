/*
 * Picks log files in one directory by testing each file name against a regular expression instead
 * of a wildcard. The base finder is given "*" so it lists every file, and IncludeLogFile then
 * keeps only the names the regex matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
    public class RegexLogFileFinder : DirectoryLogFileFinder
    {
        public RegexLogFileFinder(string directory, LogGenerator generator, ITableauProcessDefinition proc, IFileSystem fileSystem, ILogger logger, Regex fileNameRegex, IComparer<string> fileNameSorter = default)
            : base(directory, generator, proc, fileSystem, logger, "*", fileNameSorter)
        {
            if (fileNameRegex == null)
            {
                throw new ArgumentNullException(nameof(fileNameRegex));
            }

            this._fileNameRegex = fileNameRegex;
        }

        private readonly Regex _fileNameRegex;

        protected override bool IncludeLogFile(string fileName)
        {
            // Only the name part is tested, so a pattern anchored with ^ or $ applies to the bare
            // file name, not to its directory path.
            return this._fileNameRegex.IsMatch(Path.GetFileName(fileName));
        }

        public override string ToString() => Path.Combine(this.Directory, this._fileNameRegex.ToString());
    }
}
