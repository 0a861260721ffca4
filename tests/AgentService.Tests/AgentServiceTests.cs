using System.Diagnostics;
using System.Text.Json.Nodes;

namespace AgentService.Tests;

/// <summary>
/// Runs the agent service (015 with no command) as a process against the central server stand-in on queues of this run, on a
/// temporary copy of stubs/MonitoredServerInstall and temporary configuration, log and data folders.
/// </summary>
public sealed class AgentServiceTests : IDisposable
{
    private static readonly TimeSpan WAIT = TimeSpan.FromSeconds(60);
    private readonly string _dir = Directory.CreateTempSubdirectory("agent-service-").FullName;
    private readonly Guid _agentKey = Guid.NewGuid();
    private readonly List<Process> _processes = new();
    private Process _agent;
    private Process _central;
    private int _agentStarts;
    private readonly int _httpPort = FreePort();

    public AgentServiceTests()
    {
        var install = Path.Combine(_dir, "install");
        CopyDirectory(FindServerInstall(), install);
        Directory.CreateDirectory(Path.Combine(_dir, "config"));
        File.WriteAllText(Path.Combine(_dir, "config", "config.json"), $$"""
            { "agent": { "key": "{{_agentKey}}", "background": { "logParsing": { "pollWaitTime": 1000 } },
                "tableauServer": { "override": true, "productVersion": 2023.1, "applicationDirectory": "{{install}}/packages/bin", "dataDirectory": "{{install}}/data/tabsvc" } },
              "mq": { "server": "localhost", "username": "guest", "password": "guest" }, "server": { "background": { "run": true } } }
            """);
        File.WriteAllText(Path.Combine(_dir, "agents.json"), $$"""[ { "Id": 1, "AgentKey": "{{_agentKey}}", "Name": "test", "EnvironmentId": 1 } ]""");
        StartCentral();
    }

    private void StartCentral(params string[] options)
    {
        _central = Start("CentralServer.dll", new[] { "listen", "--record", Path.Combine(_dir, "messages.jsonl"), $"--http-port={_httpPort}", "--bootstrap-token=token-1" }.Concat(options).ToArray());
        Assert.StartsWith("Central server stand-in listening", _central.StandardOutput.ReadLineAsync().WaitAsync(WAIT).Result);
    }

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
    public async Task AShutdownRequestEndsTheService()
    {
        await StartAgentAsync();

        await StopAgentAsync();

        Assert.True(_agent.HasExited);
    }

    [Fact]
    public async Task PerformanceSamplesAndSystemSpecsArrive()
    {
        await StartAgentAsync();

        var samples = await WaitForRecordAsync(x => (string)x["type"] == "PerformanceLogMessageBatch");
        await WaitForRecordAsync(x => (string)x["type"] == "SystemSpecsMessage");

        Assert.NotEmpty(samples["message"]["messages"].AsArray());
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
        var bootstrapFile = Path.Combine(_dir, "bootstrap.json");
        File.WriteAllText(bootstrapFile, $$"""{ "MasterUrl": "http://127.0.0.1:{{_httpPort}}/", "EnvironmentId": 1, "EnvironmentName": "Test", "MessageQueueBootstrapToken": "token-1" }""");

        await RunAgentCommandAsync("register", $"--bootstrap-file={bootstrapFile}", "--username=admin", "--password=admin", "--server-name=node1");
        var registered = JsonNode.Parse(File.ReadAllText(config));
        await RunAgentCommandAsync("deregister", "--confirm");
        var deregistered = JsonNode.Parse(File.ReadAllText(config));

        Assert.Equal((true, "localhost"), ((bool)registered["server"]["background"]["run"], (string)registered["mq"]["server"]));
        Assert.Equal((false, null), ((bool)deregistered["server"]["background"]["run"], (string)deregistered["mq"]["server"]));
    }

    [Fact]
    public async Task SimulationReplaysALogExport()
    {
        _central.Kill();
        await _central.WaitForExitAsync();
        StartCentral("--background-status=Enabled");

        await RunAgentCommandAsync("simulation", "--version=2023.1", $"--seldavex-logs-dir={Path.Combine(_dir, "install", "export")}", "--non-interactive");

        await WaitForRecordAsync(x => (string)x["type"] == "UserRequestEntryBatch" && x.ToJsonString().Contains("\"Zabc123\""));
        await WaitForRecordAsync(x => (string)x["type"] == "HttpdLogEntryBatch");
    }

    private async Task RunAgentCommandAsync(params string[] command)
    {
        var process = Start("Seldavex.PowerTools.Server.Agent.Background.dll", command);
        await process.StandardOutput.ReadToEndAsync().WaitAsync(WAIT);
        await process.WaitForExitAsync().WaitAsync(WAIT);
        Assert.Equal(0, process.ExitCode);
    }

    private async Task StartAgentAsync()
    {
        _agent = Start("Seldavex.PowerTools.Server.Agent.Background.dll");
        var starts = ++_agentStarts;
        await WaitForRecordAsync(x => Records().Count(y => (string)y["type"] == "BackgroundStatusRequest") >= starts);
        // The log watchers wait for the central server to report the agent's environment green.
        Assert.Equal(0, (await SendAsync("status", "--environment-status=Green")).ExitCode);
    }

    private async Task StopAgentAsync()
    {
        Assert.Equal(0, (await SendAsync("shutdown")).ExitCode);
        await _agent.WaitForExitAsync().WaitAsync(WAIT);
    }

    private async Task<(int ExitCode, string Output)> SendAsync(params string[] request)
    {
        var send = Start("CentralServer.dll", new[] { "send" }.Concat(request).Append($"--agent={_agentKey}").ToArray());
        var output = await send.StandardOutput.ReadToEndAsync().WaitAsync(WAIT);
        await send.WaitForExitAsync().WaitAsync(WAIT);
        return (send.ExitCode, output);
    }

    private void AppendLine(string log, string line) => File.AppendAllText(Path.Combine(_dir, "install", "data", "tabsvc", "logs", log), line + "\n");

    private List<JsonNode> Records()
    {
        var path = Path.Combine(_dir, "messages.jsonl");
        using var reader = new StreamReader(new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite));
        return reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(x => JsonNode.Parse(x))
            .Where(x => (string)x["agentKey"] == _agentKey.ToString()).ToList();
    }

    private async Task<JsonNode> WaitForRecordAsync(Func<JsonNode, bool> match)
    {
        var until = DateTime.UtcNow + WAIT;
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

    private Process Start(string dll, params string[] args)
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
        var process = Process.Start(start);
        _processes.Add(process);
        return process;
    }

    private static void CopyDirectory(string from, string to)
    {
        foreach (var file in Directory.EnumerateFiles(from, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
    }

    private static int FreePort()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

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
