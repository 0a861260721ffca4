using System.Diagnostics;
using System.IO.Abstractions;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;
using Seldavex.PowerTools.Server.Common.Messaging.Master;

namespace CentralServer.Tests;

/// <summary>
/// Runs the stand-in as its users start it, against the RabbitMQ on localhost (guest/guest), on queues of this run.
/// </summary>
public sealed class CentralServerTests : IAsyncLifetime
{
    private static readonly TimeSpan WAIT = TimeSpan.FromSeconds(30);
    private readonly string _dir = Directory.CreateTempSubdirectory("central-server-").FullName;
    private Process _server;
    private ServiceProvider _agent;

    [Fact]
    public async Task AnswersBackgroundStatusAndRecordsWhatAnAgentPublishes()
    {
        var client = _agent.GetRequiredService<IMessageQueueClient>();
        var agentKey = Guid.NewGuid();

        var status = await client.GetResponseAsync<BackgroundStatusRequest, BackgroundStatusResponse>(new BackgroundStatusRequest(), WAIT);
        await client.PublishAsync(new AgentHeartbeat { AgentKey = agentKey, AgentBuildVersion = "1.2.3" });

        Assert.Equal(MasterBackgroundStatus.Running, status.Status);
        var line = await WaitForRecordAsync(x => (string)x["agentKey"] == agentKey.ToString());
        Assert.Equal(("AgentHeartbeat", "1.2.3"), ((string)line["type"], (string)line["message"]["agentBuildVersion"]));
    }

    private async Task<JsonNode> WaitForRecordAsync(Func<JsonNode, bool> match)
    {
        var path = Path.Combine(_dir, "messages.jsonl");
        var until = DateTime.UtcNow + WAIT;
        while (DateTime.UtcNow < until)
        {
            var line = File.Exists(path) ? File.ReadAllLines(path).Select(x => JsonNode.Parse(x)).FirstOrDefault(match) : null;
            if (line != null)
            {
                return line;
            }
            await Task.Delay(200);
        }
        throw new TimeoutException("Nothing recorded.");
    }

    public async Task InitializeAsync()
    {
        var dll = Path.Combine(AppContext.BaseDirectory, "CentralServer.dll");
        _server = Process.Start(new ProcessStartInfo("dotnet", new[] { dll, "listen", "--instance", Path.GetFileName(_dir),
            "--record", Path.Combine(_dir, "messages.jsonl"), "--agents", Path.Combine(_dir, "agents.json") })
        {
            RedirectStandardOutput = true,
        });
        var ready = _server.StandardOutput.ReadLineAsync();
        Assert.StartsWith("Central server stand-in listening", await ready.WaitAsync(WAIT));

        var mqConfig = new CentralServerSettings().ToMessageQueueConfiguration();
        _agent = new ServiceCollection().AddLogging()
            .AddMessageQueue(mqConfig, new MessageQueueAuthenticationValidator(null), new FileSystem(), NullLoggerFactory.Instance)
            .BuildServiceProvider();
        await _agent.GetRequiredService<IMessageQueueClient>().StartAsync(CancellationToken.None);
    }

    public async Task DisposeAsync()
    {
        await (_agent?.DisposeAsync() ?? ValueTask.CompletedTask);
        _server?.Kill();
        _server?.WaitForExit();
        Directory.Delete(_dir, true);
    }
}
