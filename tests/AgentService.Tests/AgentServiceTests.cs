using System.Diagnostics;
using System.Text.Json.Nodes;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;

namespace AgentService.Tests;

/// <summary>
/// Every agent takes the central server's requests from the same queues, so these run one at a time, after the watcher tests.
/// </summary>
[CollectionDefinition(nameof(AgentServiceTests), DisableParallelization = true)]
public sealed class AgentServiceCollection
{
}

[Collection(nameof(AgentServiceTests))]
public sealed class AgentServiceTests : AgentServiceTestBase
{
    [Fact]
    public async Task LogLinesArriveParsedAndARestartSendsNoLineTwice()
    {
        await StartAgentAsync();
        AppendLine("vizportal/vizportal_node1-0.log", "2026-12-13 11:00:00.000 +0000 (Default,admin,,Zfirst,) catalina-exec-1 : INFO  com.example.RequestLogger - request");
        await WaitForRecordAsync(x => x.ToJsonString().Contains("\"Zfirst\""));
        await StopAgentAsync();

        await StartAgentAsync();
        AppendLine("vizportal/vizportal_node1-0.log", "2026-12-13 11:01:00.000 +0000 (Default,admin,,Zsecond,) catalina-exec-1 : INFO  com.example.RequestLogger - request");
        await WaitForRecordAsync(x => x.ToJsonString().Contains("\"Zsecond\""));

        Assert.Single(Records(), x => x.ToJsonString().Contains("\"Zfirst\""));
    }

    [Fact]
    public async Task AnEntryWhoseLinesSpanTwoReadChunksArrivesWhole()
    {
        var config = Path.Combine(_dir, "config", "config.json");
        var settings = JsonNode.Parse(File.ReadAllText(config));
        settings["agent"]["background"]["logParsing"]["numberOfLinesPerChunk"] = 2;
        File.WriteAllText(config, settings.ToJsonString());
        await StartAgentAsync();
        await WaitForRecordAsync(x => (string)x["type"] == "BackgroundJobLogMessageBatch" && x.ToJsonString().Contains("\"entityName\":\"Superstore\""));

        // Read two lines at a time, the error's last line comes in the next chunk.
        File.AppendAllText(Path.Combine(_dir, "install", "data", "tabsvc", "logs", "backgrounder", "backgrounder_node1-0.log"),
            "2026-12-13 10:00:09.000 +0000 (Default,,,,1,:refresh_extracts,0a1b2c3d-0000-4000-8000-000000000002) pool-1-thread-1 backgrounder: ERROR com.example.BackgroundJobRunner - activity=backgrounder-job-error job_id=1 job_type=RefreshExtracts request_id=Zjob1 args=null has_error_info=true\n" +
            "com.example.ExtractException: Zfirst-cause\n" +
            "\tat com.example.Zsecond-frame\n");

        var error = await WaitForRecordAsync(x => (string)x["type"] == "BackgroundJobLogMessageBatch" && x.ToJsonString().Contains("Zfirst-cause"));
        Assert.Contains("Zsecond-frame", error.ToJsonString());
    }

    [Fact]
    public async Task TheHeartbeatArrives()
    {
        await StartAgentAsync();

        await WaitForRecordAsync(x => (string)x["type"] == "AgentHeartbeat");
    }

    [Fact]
    public async Task AShutdownRequestEndsTheService()
    {
        await StartAgentAsync();

        await StopAgentAsync();

        Assert.True(_agent.HasExited);
    }

    [Fact]
    public async Task PerformanceSamplesWithDiskUsageAndSystemSpecsArrive()
    {
        await StartAgentAsync();

        var samples = await WaitForRecordAsync(x => (string)x["type"] == "PerformanceLogMessageBatch" && x.ToJsonString().Contains("DiskUsage/"));
        await WaitForRecordAsync(x => (string)x["type"] == "SystemSpecsMessage");

        // The install disk's used KB and used share, as df gives them.
        Assert.Contains(samples["message"]["messages"].AsArray(), x => System.Text.RegularExpressions.Regex.IsMatch((string)x["message"], @"^DiskUsage/[^:]+:[1-9]\d*:\d+\.\d+$"));
    }

    [Fact]
    public async Task ALineOfEachWatchedKindArrivesParsed()
    {
        await StartAgentAsync();

        // The stand-in's own lines; the application server's kind is the first test's.
        foreach (var (type, field) in new[]
                 {
                     ("HttpdLogEntryBatch", "\"url\":\"/views/Superstore/Overview\""),
                     ("BaseVizQLEntryBatch", "\"workbookContentUrl\":\"Superstore\""),
                     ("BaseVizQLEntryBatch", "\"protocolClass\":\"postgres\""),
                     ("HyperLogEntryBatch", "\"process\":\"vizqlserver\""),
                     ("HyperLogEntryBatch", "\"timestampUtc\":\"2026-12-13T10:00:02Z\""),
                     ("BackgroundJobLogMessageBatch", "\"entityName\":\"Superstore\""),
                 })
        {
            await WaitForRecordAsync(x => (string)x["type"] == type && x.ToJsonString().Contains(field));
        }
    }

    [Fact]
    public async Task AnExtractFileSizesRequestGetsItsAnswer()
    {
        var extract = Path.Combine(_dir, "install", "data", "tabsvc", "dataengine", "extract", "0a1b2c3d-0000-4000-8000-000000000001");
        Directory.CreateDirectory(extract);
        File.WriteAllBytes(Path.Combine(extract, "data.hyper"), new byte[4096]);
        await StartAgentAsync();

        var (exitCode, output) = await SendAsync("extract-file-sizes");

        Assert.Equal(0, exitCode);
        Assert.Contains("0a1b2c3d-0000-4000-8000-000000000001\t4 KB", output);
    }

    [Fact]
    public async Task AMessageQueueUpdateIsTestedSavedAndEndsTheService()
    {
        await StartAgentAsync();

        var (exitCode, _) = await SendAsync("update-mq");

        Assert.Equal(0, exitCode);
        await _agent.WaitForExitAsync().WaitAsync(WAIT);
    }

    [Fact]
    public async Task ADisconnectRequestClearsTheCentralServerSettings()
    {
        await StartAgentAsync();

        var (exitCode, _) = await SendAsync("disconnect");

        Assert.Equal(0, exitCode);
        var config = JsonNode.Parse(File.ReadAllText(Path.Combine(_dir, "config", "config.json")));
        Assert.Equal((false, null), ((bool)config["server"]["background"]["run"], (string)config["mq"]["server"]));
    }

    [Fact]
    public async Task RegisterAndDeregisterChangeTheAgentsConfiguration()
    {
        var config = Path.Combine(_dir, "config", "config.json");
        var agentOnly = new JsonObject { ["agent"] = JsonNode.Parse(File.ReadAllText(config))["agent"].DeepClone() };
        File.WriteAllText(config, agentOnly.ToJsonString());

        Assert.Equal(0, (await RunAgentCommandAsync("register", $"--bootstrap-file={WriteBootstrapFile()}", "--username=admin", "--password=admin", "--server-name=node1")).ExitCode);
        var registered = JsonNode.Parse(File.ReadAllText(config));
        Assert.Equal(0, (await RunAgentCommandAsync("deregister", "--confirm")).ExitCode);
        var deregistered = JsonNode.Parse(File.ReadAllText(config));

        Assert.Equal((true, "localhost"), ((bool)registered["server"]["background"]["run"], (string)registered["mq"]["server"]));
        Assert.Equal((false, null), ((bool)deregistered["server"]["background"]["run"], (string)deregistered["mq"]["server"]));
    }

    [Fact]
    public async Task RotatingTheQueueCertificateTellsTheCentralServerAndRestartsTheService()
    {
        var (exitCode, output) = await RunAgentCommandAsync("rotate-mq-certificate", $"--bootstrap-file={WriteBootstrapFile()}", "--username=admin", "--password=admin", "--confirm-restart");

        Assert.Equal(0, exitCode);
        await WaitForRecordAsync(x => (string)x["type"] == "AgentMessageQueueCredentialsUpdateRequest");
        Assert.Contains("Message queue certificate rotation succeeded.", output);
        Assert.Contains("start ", File.ReadAllText(Path.Combine(_dir, "systemctl.calls")));
    }

    [Fact]
    public async Task StatusChecksTheQueueAndAsksTheCentralServer()
    {
        foreach (var verb in new[] { "enable", "start" })
        {
            var systemctl = new ProcessStartInfo(Path.Combine(FindStub("systemctl"), "systemctl"), new[] { verb, "seldavex-rmt-agent" });
            systemctl.Environment["SYSTEMCTL_STUB_LOG"] = Path.Combine(_dir, "systemctl.calls");
            systemctl.Environment["SYSTEMCTL_STUB_STATE"] = Path.Combine(_dir, "systemctl.state");
            Process.Start(systemctl).WaitForExit();
        }
        var (_, output) = await RunAgentCommandAsync("status");

        Assert.Contains("The seldavex-rmt-agent service is running.", output);
        Assert.Contains("Connected to the message queue.", output);
        Assert.Contains("RMT Server status: Running", output);
    }

    [Fact]
    public async Task SimulationReplaysALogExport()
    {
        _central.Kill();
        await _central.WaitForExitAsync();
        StartCentral("--background-status=Enabled");
        // Gateway lines before and after the export's 10:00 line.
        var gatewayLog = Path.Combine(_dir, "install", "export", "gateway_0.20231.0", "logs", "access.2026_12_13_00_00_00.log");
        var line = File.ReadAllText(gatewayLog);
        File.WriteAllText(gatewayLog, line.Replace("T10:", "T09:") + line + line.Replace("T10:", "T12:"));

        Assert.Equal(0, (await RunAgentCommandAsync("simulation", "--version=2023.1", $"--seldavex-logs-dir={Path.Combine(_dir, "install", "export")}", "--non-interactive",
            "--start=2026-12-13T09:30:00Z", "--end=2026-12-13T11:00:00Z", "--offset=3600000")).ExitCode);

        await WaitForRecordAsync(x => (string)x["type"] == "UserRequestEntryBatch" && x.ToJsonString().Contains("\"Zabc123\""));
        var gateway = await WaitForRecordAsync(x => (string)x["type"] == "HttpdLogEntryBatch");
        Assert.Equal(new[] { "2026-12-13T11:00:00Z" }, gateway["message"]["messages"].AsArray().Select(x => (string)x["timestampUtc"]));
    }

    [Fact]
    public async Task SimulationWithoutPublishingImportsWithNoMessageQueueSettings()
    {
        var config = Path.Combine(_dir, "config", "config.json");
        File.WriteAllText(config, new JsonObject { ["agent"] = JsonNode.Parse(File.ReadAllText(config))["agent"].DeepClone() }.ToJsonString());

        Assert.Equal(0, (await RunAgentCommandAsync("simulation", "--version=2023.1", $"--seldavex-logs-dir={Path.Combine(_dir, "install", "export")}", "--non-interactive", "--no-publish")).ExitCode);

        var log = string.Concat(Directory.GetFiles(Path.Combine(_dir, "logs"), "*.log", SearchOption.AllDirectories).Select(File.ReadAllText));
        Assert.Contains("Done importing all logs", log);
    }
}

/// <summary>
/// The process watcher compares the server's processes once a minute; this runs beside the configuration watcher's test.
/// </summary>
public sealed class ProcessWatcherTests : AgentServiceTestBase
{
    [Fact]
    public async Task AServerProcessStoppedAndStartedAgainGivesStopAndStartEvents()
    {
        _processes.Add(Process.Start(Path.Combine(_dir, "install", "systemd")));
        await StartAgentAsync();
        var listed = await WaitForRecordAsync(x => IsProcessEvent(x, SeldavexProcessEventType.ProcessStarted, "vizqlserver"));
        var pid = (int)listed["message"]["processDetails"]["processId"];

        Process.GetProcessById(pid).Kill();

        // The watcher compares the processes once a minute.
        await WaitForRecordAsync(x => IsProcessEvent(x, SeldavexProcessEventType.Stopped, "vizqlserver") && (int)x["message"]["processDetails"]["processId"] == pid, TimeSpan.FromSeconds(90));
        await WaitForRecordAsync(x => IsProcessEvent(x, SeldavexProcessEventType.Started, "vizqlserver"));
    }
}

/// <summary>
/// The configuration watcher reads workgroup.yml's time once a minute; this runs beside the process watcher's test.
/// </summary>
public sealed class ConfigFileWatcherTests : AgentServiceTestBase
{
    [Fact]
    public async Task AChangedTopologyInWorkgroupYmlIsPublishedAndEndsTheService()
    {
        await StartAgentAsync();
        var workgroupYml = Path.Combine(_dir, "install", "data", "tabsvc", "config", "workgroup.yml");
        File.WriteAllText(workgroupYml, File.ReadAllText(workgroupYml).Replace("worker0.vizqlserver.procs: 1", "worker0.vizqlserver.procs: 2"));

        // The watcher reads the file's time once a minute.
        var update = await WaitForRecordAsync(x => (string)x["type"] == "NodeConfigurationUpdateMessage", TimeSpan.FromSeconds(90));
        await _agent.WaitForExitAsync().WaitAsync(WAIT);

        Assert.Contains("\"index\":1", update["message"].ToJsonString());
    }
}

/// <summary>
/// Runs the agent service (015 with no command) as a process against the central server stand-in on queues of this run, on a
/// temporary copy of stubs/MonitoredServerInstall and temporary configuration, log and data folders.
/// </summary>
public abstract class AgentServiceTestBase : IDisposable
{
    protected static readonly TimeSpan WAIT = TimeSpan.FromSeconds(60);
    protected readonly string _dir = Directory.CreateTempSubdirectory("agent-service-").FullName;
    protected readonly Guid _agentKey = Guid.NewGuid();
    protected readonly List<Process> _processes = new();
    protected Process _agent;
    protected Process _central;
    protected int _agentStarts;
    protected readonly int _httpPort = FreePort();

    protected AgentServiceTestBase()
    {
        var install = Path.Combine(_dir, "install");
        CopyDirectory(FindStub("MonitoredServerInstall"), install);
        Directory.CreateDirectory(Path.Combine(_dir, "config"));
        File.WriteAllText(Path.Combine(_dir, "config", "config.json"), $$"""
            { "agent": { "key": "{{_agentKey}}", "background": { "logParsing": { "pollWaitTime": 1000 } },
                "tableauServer": { "override": true, "productVersion": 2023.1, "applicationDirectory": "{{install}}/packages/bin", "dataDirectory": "{{install}}/data/tabsvc" } },
              "mq": { "server": "localhost", "username": "guest", "password": "guest" }, "server": { "background": { "run": true } } }
            """);
        File.WriteAllText(Path.Combine(_dir, "agents.json"), $$"""[ { "Id": 1, "AgentKey": "{{_agentKey}}", "Name": "test", "EnvironmentId": 1 } ]""");
        StartCentral();
    }

    protected void StartCentral(params string[] options)
    {
        _central = Start("CentralServer.dll", new[] { "listen", "--record", Path.Combine(_dir, "messages.jsonl"), $"--http-port={_httpPort}", "--bootstrap-token=token-1" }.Concat(options).ToArray());
        Assert.StartsWith("Central server stand-in listening", _central.StandardOutput.ReadLineAsync().WaitAsync(WAIT).Result);
    }

    protected static bool IsProcessEvent(JsonNode record, SeldavexProcessEventType eventType, string service) =>
        (string)record["type"] == "SeldavexProcessMessage" && (int)record["message"]["eventType"] == (int)eventType
        && record["message"]["processDetails"]["commandLine"].ToString().Contains($"/services/{service}_");

    protected async Task<(int ExitCode, string Output)> RunAgentCommandAsync(params string[] command)
    {
        var process = Start("Seldavex.PowerTools.Server.Agent.Background.dll", command);
        var output = await process.StandardOutput.ReadToEndAsync().WaitAsync(WAIT);
        await process.WaitForExitAsync().WaitAsync(WAIT);
        return (process.ExitCode, output);
    }

    protected async Task StartAgentAsync()
    {
        _agent = Start("Seldavex.PowerTools.Server.Agent.Background.dll");
        var starts = ++_agentStarts;
        await WaitForRecordAsync(x => Records().Count(y => (string)y["type"] == "BackgroundStatusRequest") >= starts);
        // The log watchers wait for the central server to report the agent's environment green.
        Assert.Equal(0, (await SendAsync("status", "--environment-status=Green")).ExitCode);
    }

    protected async Task StopAgentAsync()
    {
        Assert.Equal(0, (await SendAsync("shutdown")).ExitCode);
        await _agent.WaitForExitAsync().WaitAsync(WAIT);
    }

    protected async Task<(int ExitCode, string Output)> SendAsync(params string[] request)
    {
        var send = Start("CentralServer.dll", new[] { "send" }.Concat(request).Append($"--agent={_agentKey}").ToArray());
        var output = await send.StandardOutput.ReadToEndAsync().WaitAsync(WAIT);
        await send.WaitForExitAsync().WaitAsync(WAIT);
        return (send.ExitCode, output);
    }

    protected string WriteBootstrapFile()
    {
        var bootstrapFile = Path.Combine(_dir, "bootstrap.json");
        File.WriteAllText(bootstrapFile, $$"""{ "MasterUrl": "http://127.0.0.1:{{_httpPort}}/", "EnvironmentId": 1, "EnvironmentName": "Test", "MessageQueueBootstrapToken": "token-1" }""");
        return bootstrapFile;
    }

    protected void AppendLine(string log, string line) => File.AppendAllText(Path.Combine(_dir, "install", "data", "tabsvc", "logs", log), line + "\n");

    protected List<JsonNode> Records()
    {
        var path = Path.Combine(_dir, "messages.jsonl");
        using var reader = new StreamReader(new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite));
        return reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(x => JsonNode.Parse(x))
            .Where(x => (string)x["agentKey"] == _agentKey.ToString()).ToList();
    }

    protected async Task<JsonNode> WaitForRecordAsync(Func<JsonNode, bool> match, TimeSpan? wait = null)
    {
        var until = DateTime.UtcNow + (wait ?? WAIT);
        while (DateTime.UtcNow < until)
        {
            var record = Records().FirstOrDefault(match);
            if (record != null)
            {
                return record;
            }
            await Task.Delay(250);
        }
        throw new TimeoutException("Not recorded.");
    }

    protected Process Start(string dll, params string[] args)
    {
        var start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, dll) }.Concat(args))
        {
            RedirectStandardOutput = true,
            WorkingDirectory = _dir,
        };
        start.Environment["PTS_ConfigurationDirectory"] = Path.Combine(_dir, "config");
        start.Environment["PTS_LogDirectory"] = Path.Combine(_dir, "logs");
        start.Environment["PTS_DataDirectory"] = Path.Combine(_dir, "data");
        start.Environment["CENTRAL_SERVER_INSTANCE"] = Path.GetFileName(_dir);
        start.Environment["CENTRAL_SERVER_AGENTS"] = Path.Combine(_dir, "agents.json");
        start.Environment["PTS_ServerEnvironmentBash"] = Path.Combine(_dir, "install", "environment.bash");
        start.Environment["PATH"] = FindStub("systemctl") + ":" + Environment.GetEnvironmentVariable("PATH");
        start.Environment["SYSTEMCTL_STUB_LOG"] = Path.Combine(_dir, "systemctl.calls");
        start.Environment["SYSTEMCTL_STUB_STATE"] = Path.Combine(_dir, "systemctl.state");
        var process = Process.Start(start);
        _processes.Add(process);
        return process;
    }

    protected static void CopyDirectory(string from, string to)
    {
        foreach (var file in Directory.EnumerateFiles(from, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
    }

    protected static int FreePort()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    protected static string FindStub(string name)
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            var candidate = Path.Combine(dir.FullName, "stubs", name);
            if (Directory.Exists(candidate))
            {
                return candidate;
            }
        }
        throw new DirectoryNotFoundException("stubs/" + name);
    }

    public void Dispose()
    {
        foreach (var process in _processes.Where(x => !x.HasExited))
        {
            process.Kill(true);
            process.WaitForExit();
        }
        Directory.Delete(_dir, true);
    }
}
