// Stands in for the project's central server, which commands agents: the requests it sends an agent.
using System.IO.Abstractions;
using MassTransit;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;
using Seldavex.PowerTools.Server.Common.Models;

namespace CentralServer
{
    /// <summary>
    /// <c>send REQUEST --agent KEY</c>: sends the request on a bus of its own (no consumers, so it takes nothing from a listening
    /// stand-in), prints the agent's answer and stops. Exit code 0 when the agent answered as asked.
    /// </summary>
    public static class AgentRequests
    {
        public const string USAGE = "send disconnect|extract-file-sizes|update-mq [--tls] [--certificate-host-name=NAME]|status [--environment-status=STATUS]|shutdown [--process=KEY] --agent=KEY";

        public static async Task<int> SendAsync(CentralServerSettings settings, string request)
        {
            using var loggerFactory = Program.CreateLoggerFactory();
            var mqConfig = settings.ToMessageQueueConfiguration();
            var bus = Bus.Factory.CreateUsingRabbitMq(configurator =>
            {
                configurator.SetBusName();
                configurator.ConfigureHost(mqConfig, new FileSystem(), loggerFactory);
                configurator.SetJsonConverters();
            });
            await bus.StartAsync();
            try
            {
                var client = new MessageQueueClient(bus, loggerFactory.CreateLogger<MessageQueueClient>());
                switch (request)
                {
                    case "disconnect":
                        await client.GetResponseAsync<AgentDisconnectMasterRequest, AgentDisconnectMasterResponse>(
                            new AgentDisconnectMasterRequest { AgentKey = settings.AgentKey }, settings.Timeout);
                        Console.WriteLine($"Agent {settings.AgentKey} disconnected from the central server.");
                        return 0;
                    case "extract-file-sizes":
                        var sizes = await client.GetResponseAsync<ExtractFileSizesRequest, ExtractFileSizesInfo>(new ExtractFileSizesRequest(), settings.Timeout);
                        foreach (var (dataSource, kilobytes) in sizes.SizesByDataSourceGuid ?? new Dictionary<string, long>())
                        {
                            Console.WriteLine($"{dataSource}\t{kilobytes} KB");
                        }
                        Console.WriteLine($"Extract file sizes of {sizes.SizesByDataSourceGuid?.Count ?? 0} data sources.");
                        return 0;
                    case "update-mq":
                        var update = await client.GetResponseAsync<UpdateMessageQueueConnectionRequest, UpdateMessageQueueConnectionResponse>(
                            new UpdateMessageQueueConnectionRequest
                            {
                                AgentKey = settings.AgentKey,
                                MessageQueue = new MessageQueueClientConfigurationModel { EnableTls = settings.EnableTls, CertificateHostName = settings.CertificateHostName },
                            }, settings.Timeout);
                        Console.WriteLine(update.Success
                            ? $"Agent {settings.AgentKey} switched its message queue connection (TLS {(settings.EnableTls ? "on" : "off")})."
                            : $"Agent {settings.AgentKey} could not connect with the new message queue connection and kept its own.");
                        return update.Success ? 0 : 2;
                    case "status":
                        var status = new AgentRegistry(settings).BuildStatus(settings.EnvironmentStatus);
                        await client.PublishAsync(status);
                        Console.WriteLine($"Published server status {status.Status}/{status.RunMode}, environments {settings.EnvironmentStatus}: {string.Join(", ", status.Environments.SelectMany(x => x.AgentKeys))}.");
                        return 0;
                    case "shutdown":
                        var exchange = ShutdownQueues.BuildAgentShutdownExchangeName(settings.AgentKey);
                        var endpoint = await bus.GetSendEndpoint(new Uri($"exchange:{exchange}?type=direct"));
                        await endpoint.Send(new ShutdownMessage(), context => context.SetRoutingKey(settings.ProcessQueueKey));
                        Console.WriteLine($"Sent shutdown to agent {settings.AgentKey} ({settings.ProcessQueueKey}).");
                        return 0;
                    default:
                        Console.Error.WriteLine("Usage: " + USAGE);
                        return 1;
                }
            }
            catch (RequestTimeoutException)
            {
                Console.Error.WriteLine($"No answer to {request} within {settings.Timeout.TotalSeconds:N0} s.");
                return 3;
            }
            finally
            {
                await bus.StopAsync();
            }
        }
    }
}
