/*
 * Lists on the command output each log file found by the agent's log finders, grouped under each
 * finder's generator. ExecuteAsync reads the server environment and gathers the finders for the
 * performance logs and six server log areas. It asks each finder for its watched sources and, with
 * --ignored, its ignored sources. Results are grouped by generator, files watched anywhere are
 * struck from every ignored list, and each group prints in sorted order. The two flags are set
 * while options are parsed and are read only in ExecuteAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Mono.Options;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Performance;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.Backgrounder;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL;
using Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL.VizQLServer;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.CommandLine;

public class AgentWatchedLogsCommand : BaseCommand
{
    /// <summary>
    /// Line prefixes: a header carries the generator name, and a file line is marked W when watched
    /// or ! when ignored.
    /// </summary>
    const string HEADER_PREFIX = "# ";
    const string IGNORED_FILE_PREFIX =       " ! ";
    const string WATCHED_FILE_PREFIX =       " W ";

    /// <summary>
    /// Set to true by --ignored; while false, no finder is asked for its ignored sources.
    /// </summary>
    bool _includeIgnoredFiles;
    /// <summary>
    /// Set to true by --files-only, which drops each group's header and trailing blank line but
    /// keeps the W and ! markers.
    /// </summary>
    bool _fileNamesOnly;

    public override string CommandName { get; } = "watched-logs";
    public override string CommandShortDesc { get; } = "Lists log files watched by the agent";
    public override string CommandLongSummary { get; } = "Lists log files watched by the agent.";
    public override bool IsDeveloperCommand { get; } = true;
    public override bool RequiresConfigurationDirectoryAccess { get; } = true;

    public AgentWatchedLogsCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment,
        System.IO.Abstractions.IFileSystem fileSystem, ICommandInput input, ILoggerFactory loggerFactory,
        IMetricsLogger metricsLogger)
        : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger)
    {
        Options.Add("ignored", "Include ignored files", _ => _includeIgnoredFiles = true);
        Options.Add("files-only", "Show only file names", _ => _fileNamesOnly = true);
    }

    /// <summary>
    /// Has no initializer, so it stays false.
    /// </summary>
    public override bool RequiresDatabaseAccess { get; }

    public override Task ExecuteAsync(CancellationToken cancel)
    {
        var agentEnv = Services.GetRequiredService<ITableauAgentEnvironment>();
        var seldavexServer = agentEnv.TableauServer;
        // Without a server installation the command writes an error and ends, listing nothing, the
        // performance finders included.
        if(seldavexServer==null)
        {

            Output.WriteErrorLine("No Seldavex Server installation was found");
            return Task.CompletedTask;
        }

        var performance = Services.GetRequiredService<IPerformanceAgentLogEnvironment>();
        var appServer = seldavexServer.ApplicationServerLogs;
        var backgrounder = seldavexServer.BackgrounderLogs;
        var httpd = seldavexServer.HttpdLogs;
        var bgViz = seldavexServer.BackgrounderVizQLLogs;
        var dataViz = seldavexServer.DataServerVizQLLogs;
        var viz = seldavexServer.VizQLServerLogs;

        // Builds a map from generator to one record per finder, each record holding that finder's
        // watched list, its ignored list and the generator.
        var logFileFinders = 
            new[]
            {
                performance.LogFileFinders,
                appServer.LogFileFinders,
                backgrounder.LogFileFinders,
                httpd.LogFileFinders,
                bgViz.LogFileFinders,
                dataViz.LogFileFinders,
                viz.LogFileFinders
            }
            .ExceptNulls()
            .SelectMany(finders => finders)
            .Select(finder =>
            {
                var included = finder.GetLogSources().ToList();
                var ignored = _includeIgnoredFiles ? finder.GetIgnoredLogSources().ToList() : new List<ILogSource>();
                var generator = finder.Generator;
                // A finder with no files in either list yields no record, so a generator whose
                // finders are all empty gets no header.
                return included.IsNullOrEmpty() && ignored.IsNullOrEmpty() ? null :
                    new
                    {
                        included,
                        ignored,
                        generator
                    };
            })
            .ExceptNulls()
            .GroupBy(src => src.generator)
            .ToDictionary(x => x.Key, x => x.ToList());

        if (_includeIgnoredFiles)
        {
            // Collects the name of every file watched by any finder, ignoring case. Example:
            // finder A watches app.log and finder B ignores APP.LOG; B's ignored list loses
            // APP.LOG, so the file prints once, as watched.
            var allIncludedFiles = logFileFinders
                .Values
                .SelectMany(x => x)
                .SelectMany(x => x.included)
                .Select(x => x.FileName)
                .ToHashSet(StringComparer.OrdinalIgnoreCase)
            ;
            foreach (var finder in logFileFinders.Values.SelectMany(x => x))
            {
                finder.ignored.RemoveAll(x => allIncludedFiles.Contains(x.FileName));
            }
        }

        // Groups print in the default order of the generator key; a group left with no lines after
        // the removal above still prints its header.
        foreach (var generator in logFileFinders.Keys.OrderBy(x => x))
        {
            if (!_fileNamesOnly)
                Output.WriteLine($"{HEADER_PREFIX}{generator}");
            var finder = logFileFinders[generator];
            // Files from all finders of one generator are merged and sorted by name; a name found
            // by two such finders prints twice.
            foreach(var included in finder
                .SelectMany(x => x.included)
                .OrderBy(x => x.FileName))
            {
                Output.WriteLine(WATCHED_FILE_PREFIX+included.FileName);
            }

            if (_includeIgnoredFiles)
            {
                foreach (var ignored in finder
                             .SelectMany(x => x.ignored)
                             .OrderBy(x => x.FileName))
                {
                    Output.WriteLine(IGNORED_FILE_PREFIX + ignored.FileName);
                }
            }

            if (!_fileNamesOnly)
                Output.WriteLine();
        }

        return Task.CompletedTask;
    }
}
