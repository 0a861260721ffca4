using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// <c>cleanup</c>: deletes the <c>.log</c> files in the log directory (recursively) last written before the retention period
    /// (<see cref="LogFileRetentionConfig.LogFileRetentionDays"/>).
    /// </summary>
    public abstract class BaseCleanupCommand : BaseCommand
    {
        protected BaseCleanupCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
        }

        public override string CommandName { get; } = "cleanup";

        public override string CommandShortDesc { get; } = "Deletes old log files";

        public override string CommandLongSummary { get; } = "Deletes the log files older than the log file retention period.";

        public override bool RequiresDatabaseAccess { get; }

        public override Task ExecuteAsync(CancellationToken cancel)
        {
            var values = Services.GetService<ISettingValueStore>()?.LoadValues()
                .ToDictionary(x => x.Key, x => x.Value, StringComparer.OrdinalIgnoreCase) ?? new Dictionary<string, object>();
            var retentionDays = (int)LogFileRetentionConfig.LogFileRetentionDays.DeserializeProperty(values);
            var now = Services.GetService<IClock>()?.UtcNow ?? DateTime.UtcNow;
            var cutoff = now.AddDays(-retentionDays);

            if (!FileSystem.Directory.Exists(AppEnvironment.LogDirectory))
            {
                Output.WriteLine("No log directory {logDirectory}; nothing to delete.", AppEnvironment.LogDirectory);
                return Task.CompletedTask;
            }

            var deleted = 0;
            foreach (var file in FileSystem.Directory.EnumerateFiles(AppEnvironment.LogDirectory, "*.log", SearchOption.AllDirectories))
            {
                cancel.ThrowIfCancellationRequested();
                if (FileSystem.File.GetLastWriteTimeUtc(file) >= cutoff)
                {
                    continue;
                }
                try
                {
                    FileSystem.File.Delete(file);
                    deleted++;
                }
                catch (IOException ex)
                {
                    Output.WriteWarningLine($"Could not delete {file}: {ex.Message}");
                }
                catch (UnauthorizedAccessException ex)
                {
                    Output.WriteWarningLine($"Could not delete {file}: {ex.Message}");
                }
            }
            Output.WriteLine("Deleted {count} log file(s) older than {days} days.", deleted, retentionDays);
            return Task.CompletedTask;
        }
    }
}
