using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Performance;
using Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Process;
using Seldavex.PowerTools.Server.Agent.Background.Performance;
using Seldavex.PowerTools.Server.Agent.Background.Simulation.VizQL;
using Seldavex.PowerTools.Server.Agent.TableauServer;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.Messaging.Agent.Simulation;

namespace Seldavex.PowerTools.Server.Agent.Background.Tests;

[CollectionDefinition(nameof(AgentProgramCollection), DisableParallelization = true)]
public class AgentProgramCollection
{
}

/// <summary>
/// Runs the agent program's admin commands as its users do, on a configuration, log and data folder of the test's own,
/// with the monitored server's install in stubs/MonitoredServerInstall.
/// </summary>
[Collection(nameof(AgentProgramCollection))]
public sealed class AgentProgramTests : IDisposable
{
    private static readonly string[] DIRECTORY_VARIABLES = { "PTS_RootDirectory", "PTS_ConfigurationDirectory", "PTS_LogDirectory", "PTS_DataDirectory" };

    private readonly string _root = Directory.CreateTempSubdirectory("agent-").FullName;
    private readonly string _serverInstall = FindServerInstall();
    private readonly string _originalDirectory = Environment.CurrentDirectory;

    public AgentProgramTests()
    {
        foreach (var variable in DIRECTORY_VARIABLES)
        {
            var folder = Path.Combine(_root, variable.Substring(4));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable(variable, folder);
        }

        File.WriteAllText(Path.Combine(_root, "ConfigurationDirectory", "config.json"),
            "{ \"agent\": { \"tableauServer\": { \"override\": true, \"productVersion\": 2023.1, " +
            $"\"applicationDirectory\": \"{Path.Combine(_serverInstall, "packages", "bin")}\", \"dataDirectory\": \"{Path.Combine(_serverInstall, "data", "tabsvc")}\" }} }} }}");
        Environment.CurrentDirectory = _root;
        Environment.ExitCode = 0;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = _originalDirectory;
        Environment.ExitCode = 0;
        foreach (var variable in DIRECTORY_VARIABLES)
        {
            Environment.SetEnvironmentVariable(variable, null);
        }
        Directory.Delete(_root, true);
    }

    private string LogDirectory => Path.Combine(_root, "LogDirectory", "background");

    private static string FindServerInstall()
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            var candidate = Path.Combine(dir.FullName, "stubs", "MonitoredServerInstall");
            if (Directory.Exists(candidate))
            {
                return candidate;
            }
        }
        throw new DirectoryNotFoundException("stubs/MonitoredServerInstall");
    }

    private static async Task<(string Output, int ExitCode)> RunAsync(params string[] args)
    {
        var output = new StringWriter();
        var (stdout, stderr) = (Console.Out, Console.Error);
        Console.SetOut(output);
        Console.SetError(output);
        try
        {
            await Program.Main(args);
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
        }
        var exitCode = Environment.ExitCode;
        Environment.ExitCode = 0;
        return (output.ToString(), exitCode);
    }

    [Fact]
    public async Task Help_lists_the_commands()
    {
        var (output, exitCode) = await RunAsync("help");

        Assert.Equal(0, exitCode);
        foreach (var command in new[] { "zip-logs", "cleanup", "status", "get-config", "set-config", "register", "agent-setup", "deregister", "service-setup", "rotate-mq-certificate" })
        {
            Assert.Contains(command, output);
        }
    }

    [Fact]
    public async Task An_unknown_command_is_refused_and_the_service_does_not_start()
    {
        var (output, exitCode) = await RunAsync("frobnicate");

        Assert.NotEqual(0, exitCode);
        Assert.Contains("Unknown command 'frobnicate'", output);
        Assert.DoesNotContain("task", File.ReadAllText(Directory.GetFiles(LogDirectory, "background-*.log").Single()));
    }

    [Fact]
    public async Task Agent_setup_saves_the_https_choice()
    {
        Assert.Equal(0, (await RunAsync("agent-setup", "--url=https://localhost:5443", "--enforce-https=true")).ExitCode);

        Assert.Contains("server:https:enforce = True", (await RunAsync("get-config")).Output);
    }

    [Fact]
    public async Task Set_config_changes_a_setting_that_get_config_then_prints()
    {
        Assert.Contains("logging:retentionDays = 30", (await RunAsync("get-config")).Output);

        Assert.Equal(0, (await RunAsync("set-config", "--key=logging:retentionDays", "--value=12")).ExitCode);

        Assert.Contains("logging:retentionDays = 12", (await RunAsync("get-config")).Output);
    }

    [Fact]
    public async Task Graph_guess_puts_a_view_load_without_lock_session_under_the_unknown_site()
    {
        var graph = new TableauGraphInfo();
        var entry = new BeginUpdateSheetEntry(Guid.NewGuid(), new LogSource(LogGenerator.VizqlServer, "nativeapi_vizqlserver_1-0.txt")) { ViewName = "Overview" };

        await new VizQLServerLogGraphRouter(NullLogger.Instance, graph).RouteAsync(new[] { entry }, default);

        Assert.Equal("Overview", graph.Sites[TableauGraphInfo.UNKNOWN_KEY].Workbooks[TableauGraphInfo.UNKNOWN_KEY].Views.Single().Name);
    }

    [Fact]
    public async Task Set_config_refuses_an_unknown_key()
    {
        var (output, exitCode) = await RunAsync("set-config", "--key=no:such:key", "--value=1");

        Assert.NotEqual(0, exitCode);
        Assert.Contains("no:such:key", output);
        Assert.DoesNotContain("\"such\"", File.ReadAllText(Path.Combine(_root, "ConfigurationDirectory", "config.json")));
    }

    [Fact]
    public async Task Zip_logs_writes_the_agent_logs_and_with_the_option_the_servers()
    {
        await RunAsync("zip-logs", "--seldavex");

        var zipFile = Directory.GetFiles(_root, "logs-*.zip").Single();
        using var zip = ZipFile.OpenRead(zipFile);
        var entries = zip.Entries.Select(e => e.FullName.Replace('\\', '/')).ToList();
        Assert.Contains(entries, e => e.StartsWith("logs/") && e.EndsWith(".log"));
        Assert.Contains(entries, e => e.EndsWith("httpd/access.2026_12_13_00_00_00.log"));
        Assert.Contains(entries, e => e.EndsWith("workgroup.yml"));
    }

    [Fact]
    public async Task Trim_seldavex_logs_writes_the_given_folders_logs()
    {
        var output = Path.Combine(_root, "trimmed");

        await RunAsync("trim-seldavex-logs", "--version=2023.1", "--seldavex-logs-dir=" + Path.Combine(_serverInstall, "export"),
            "--output=" + output, "--non-interactive");

        var access = Directory.GetFiles(output, "access.2026_12_13_00_00_00.log", SearchOption.AllDirectories).Single();
        Assert.Contains("GET /views/Superstore/Overview", File.ReadAllText(access));
    }

    [Fact]
    public async Task Cleanup_deletes_log_files_older_than_the_retention_period()
    {
        Directory.CreateDirectory(LogDirectory);
        var oldLog = Path.Combine(LogDirectory, "old.log");
        var newLog = Path.Combine(LogDirectory, "new.log");
        File.WriteAllText(oldLog, "old");
        File.WriteAllText(newLog, "new");
        File.SetLastWriteTimeUtc(oldLog, DateTime.UtcNow.AddDays(-31));

        await RunAsync("cleanup");

        Assert.False(File.Exists(oldLog));
        Assert.True(File.Exists(newLog));
    }

    [Fact]
    public async Task Watched_logs_lists_the_servers_log_files()
    {
        var (output, _) = await RunAsync("watched-logs");

        Assert.Contains(" W " + Path.Combine(_serverInstall, "data", "tabsvc", "logs", "httpd", "access.2026_12_13_00_00_00.log"), output);
        Assert.Contains("vizportal_node1-0.log", output);
        Assert.Contains("backgrounder_node1-0.log", output);
        Assert.Contains("nativeapi_vizqlserver_1-0_2026_12_13_00_00_00.txt", output);
    }

    [Fact]
    public void Performance_log_timestamps_are_read_as_utc_and_short_lines_have_none()
    {
        var parser = new PerformanceMonitorLogParser(Guid.NewGuid(), NullLogger.Instance);
        var source = new LogSource(LogGenerator.Unknown, "20261213.log");

        var timestamp = parser.TryParseTimestampUtc("2026-12-13T10:00:00.0000000Z CPU/0:12.5", source);

        Assert.Equal(new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc), timestamp);
        Assert.Equal(DateTimeKind.Utc, timestamp!.Value.Kind);
        Assert.Null(parser.TryParseTimestampUtc("CPU/0:12.5", source));
    }

    [Fact]
    public async Task Status_reports_the_servers_processes_and_what_is_not_configured()
    {
        var (output, exitCode) = await RunAsync("status");

        Assert.Contains("Gateway", output);
        Assert.Contains("Vizql Server", output);
        Assert.Contains("No server URL is configured", output);
        Assert.NotEqual(0, exitCode);
    }

    [Fact]
    public async Task Simulation_imports_the_performance_logs_beside_the_servers()
    {
        var perfDir = Directory.CreateDirectory(Path.Combine(_root, "perf")).FullName;
        var perfLog = Path.Combine(perfDir, "20261213.log");
        File.WriteAllText(perfLog, "2026-12-13T10:00:00.0000000Z CPU/0:12.5\n");

        var run = RunAsync("simulation", "--version=2023.1", "--seldavex-logs-dir=" + Path.Combine(_serverInstall, "export"),
            "--perf-logs-dir=" + perfDir, "--non-interactive", "--no-publish");

        Assert.Same(run, await Task.WhenAny(run, Task.Delay(TimeSpan.FromMinutes(1))));
        Assert.Equal(0, (await run).ExitCode);
        Assert.Contains("of 3 complete] " + perfLog, File.ReadAllText(Directory.GetFiles(LogDirectory, "background-*.log").Single()));
    }

    [Fact]
    public async Task Register_refuses_a_bootstrap_file_that_is_not_there()
    {
        var (output, exitCode) = await RunAsync("register", "--bootstrap-file=" + Path.Combine(_root, "missing.json"), "--username=admin", "--password=pw");

        Assert.Contains("Bootstrap file not found", output);
        Assert.NotEqual(0, exitCode);
    }

    [Fact]
    public async Task Process_collector_finds_the_services_under_a_data_directory_given_with_a_trailing_separator()
    {
        var dataDirectory = Path.Combine(_serverInstall, "data", "tabsvc");
        var server = DispatchProxy.Create<ITableauAgentServerInfo, DataDirectoryOnly>();
        ((DataDirectoryOnly)(object)server).DataDirectory = dataDirectory + "/";
        var collector = new LinuxTsmProcessCollector(new ProcessTree($"200 100 5 bash {dataDirectory}/services/gateway_0.20231.0/service"),
            NullLogger.Instance, new TableauAgentEnvironment(_root, server), DispatchProxy.Create<ILinuxEnvironmentBashConfiguration, DataDirectoryOnly>());

        var process = Assert.Single(await collector.GetProcessesAsync(default));

        Assert.Equal(200u, process.ProcessId);
    }

    /// <summary>Answers the data directory; every other member is null.</summary>
    public class DataDirectoryOnly : DispatchProxy
    {
        public string DataDirectory;

        protected override object Invoke(MethodInfo targetMethod, object[] args) => targetMethod.Name == "get_DataDirectory" ? DataDirectory : null;
    }

    /// <summary>The ps output of a server's systemd (PID 100) with the one child given.</summary>
    private sealed record ProcessTree(string Child) : ILinuxPerformanceRetrieverFactory
    {
        public ILinuxPerformanceRetriever Create(string query, IExternalCommandRunner commandRunner, ILogger logger) =>
            new Output(query.Contains("pgrep") ? new() { "100" } : query.Contains("--ppid 100 ") ? new() { Child } : new());

        private sealed record Output(List<string> Lines) : ILinuxPerformanceRetriever
        {
            public List<string> Get() => Lines;
        }
    }
}
