/*
 * Adds the server's log and configuration files to the agent's diagnostic zip when --seldavex is
 * given, then hands over to the base command for the rest of the archive. The flag is set during
 * option parsing and read in AddStuffToZipAsync, which writes the server entries before it calls
 * the base method.
 */
using System;
using System.IO;
using System.IO.Abstractions;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mono.Options;
using Seldavex.PowerTools;
using Seldavex.PowerTools.IO;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine;

public class AgentZipLogsCommand : BaseZipLogsCommand
{
    /// <summary>
    /// Stays false unless the --seldavex option is parsed.
    /// </summary>
    bool _includeSeldavexLogs = false;

    public AgentZipLogsCommand(IServiceProvider services,
        IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
        ILoggerFactory loggerFactory, IMetricsLogger metricsLogger)
        : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger)
    {
        Options.Add("seldavex", "Include Seldavex log files", _ => _includeSeldavexLogs = true);
    }

    protected override Task AddStuffToZipAsync(ZipArchive zip, TempDirectory tempDir, CancellationToken cancel)
    {
        var env = Services.GetRequiredService<ITableauAgentEnvironment>();
        // Server logs and configuration files are added only when --seldavex is given. The agent's
        // own files still come from the base call at the end.
        if (_includeSeldavexLogs)
        {
            // The null-conditional gives null both when no server is found and when it has no logs
            // directory; either case warns and skips the logs but still tries the config
            // directory.
            var seldavexLogsDir = env.TableauServer?.LogsDirectory;
            if (seldavexLogsDir == null)
                Output.WriteWarningLine("Seldavex log directory not found. Skipping Seldavex logs.");
            else
                AddDirectoryOfFilesToZip(zip, seldavexLogsDir, new[] {".log",".txt"}, SearchOption.AllDirectories, @"seldavex\logs", true);

            // Config files with the listed extensions, from all subdirectories, go under
            // seldavex\config; unlike the logs call, the last argument here is false.
            var seldavexConfigDir = env.TableauServer?.SystemConfigDirectory;
            if (seldavexConfigDir == null)
                Output.WriteWarningLine("Seldavex config directory not found. Skipping Seldavex config files.");
            else
                AddDirectoryOfFilesToZip(zip, seldavexConfigDir, new[] {".properties",".conf",".xml",".yml",".json",".txt",".html",".htm" }, SearchOption.AllDirectories, @"seldavex\config", false);
        }

        return base.AddStuffToZipAsync(zip, tempDir, cancel);
    }
}
