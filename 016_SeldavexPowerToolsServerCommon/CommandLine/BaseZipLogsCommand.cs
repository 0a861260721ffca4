using System;
using System.IO;
using System.IO.Abstractions;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.IO;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// <c>zip-logs</c>: writes the application's log files (the log directory, recursively) to <c>logs-yyyyMMdd-HHmmss.zip</c>
    /// in the current directory. Subclasses add more files in <see cref="AddStuffToZipAsync"/>.
    /// </summary>
    public abstract class BaseZipLogsCommand : BaseCommand
    {
        private static readonly string[] LogExtensions = { ".log", ".txt", ".json" };

        protected BaseZipLogsCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
        }

        public override string CommandName { get; } = "zip-logs";

        public override string CommandShortDesc { get; } = "Zips the log files";

        public override string CommandLongSummary { get; } = "Writes the log files to a zip file in the current directory.";

        public override bool RequiresDatabaseAccess { get; }

        public override async Task ExecuteAsync(CancellationToken cancel)
        {
            var zipPath = FileSystem.Path.GetFullPath($"logs-{DateTime.Now:yyyyMMdd-HHmmss}.zip");
            using (var tempDir = new TempDirectory())
            using (var stream = FileSystem.File.Create(zipPath))
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                await AddStuffToZipAsync(zip, tempDir, cancel).ConfigureAwait(false);
            }
            Output.WriteLine("Logs written to {zipPath}", zipPath);
        }

        /// <summary>
        /// Adds the application's log directory under <c>logs</c>. <paramref name="tempDir"/> is for files made only to be zipped.
        /// </summary>
        protected virtual Task AddStuffToZipAsync(ZipArchive zip, TempDirectory tempDir, CancellationToken cancel)
        {
            if (FileSystem.Directory.Exists(AppEnvironment.LogDirectory))
            {
                AddDirectoryOfFilesToZip(zip, AppEnvironment.LogDirectory, LogExtensions, SearchOption.AllDirectories, "logs", true);
            }
            else
            {
                Output.WriteWarningLine($"Log directory {AppEnvironment.LogDirectory} not found.");
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Adds the files of <paramref name="directory"/> with one of the <paramref name="extensions"/> under <paramref name="zipFolder"/>,
        /// keeping their paths below the directory (<c>\</c> or <c>/</c> in <paramref name="zipFolder"/> separate folders).
        /// </summary>
        /// <param name="filesMayBeInUse">Read files that another process may be writing (logs) with shared access.</param>
        protected void AddDirectoryOfFilesToZip(ZipArchive zip, string directory, string[] extensions, SearchOption searchOption, string zipFolder, bool filesMayBeInUse)
        {
            var folder = zipFolder.Replace('\\', '/').TrimEnd('/');
            var files = FileSystem.Directory.EnumerateFiles(directory, "*", searchOption)
                .Where(f => extensions.Contains(FileSystem.Path.GetExtension(f), StringComparer.OrdinalIgnoreCase));
            foreach (var file in files)
            {
                var entryName = folder + "/" + FileSystem.Path.GetRelativePath(directory, file).Replace('\\', '/');
                try
                {
                    using var source = FileSystem.File.Open(file, FileMode.Open, FileAccess.Read,
                        filesMayBeInUse ? FileShare.ReadWrite | FileShare.Delete : FileShare.Read);
                    using var target = zip.CreateEntry(entryName, CompressionLevel.Optimal).Open();
                    source.CopyTo(target);
                }
                catch (IOException ex)
                {
                    Output.WriteWarningLine($"Could not add {file}: {ex.Message}");
                }
                catch (UnauthorizedAccessException ex)
                {
                    Output.WriteWarningLine($"Could not add {file}: {ex.Message}");
                }
            }
        }
    }
}
