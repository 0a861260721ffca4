// Stands in for the project's central server, which commands agents: answers and records what agents send over RabbitMQ, and
// sends agents its requests.
//   dotnet run --project stubs/CentralServer -- [listen] [--record FILE] [--agents FILE] [--background-status Running|Enabled] [--instance NAME]
//   dotnet run --project stubs/CentralServer -- send disconnect|extract-file-sizes|update-mq|status|shutdown --agent KEY [...]
// Connection: --mq-server --mq-port --mq-vhost --mq-user --mq-password (or CENTRAL_SERVER_MQ_*), localhost:5672 guest/guest by default.
using System.IO.Abstractions;
using System.Runtime.InteropServices;
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Messaging;

namespace CentralServer
{
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            var settings = CentralServerSettings.Parse(args, out var rest);
            var verb = rest.FirstOrDefault() ?? "listen";
            switch (verb)
            {
                case "listen":
                    await ListenAsync(settings);
                    return 0;
                case "send":
                    return await AgentRequests.SendAsync(settings, rest.ElementAtOrDefault(1));
                default:
                    Console.Error.WriteLine($"Unknown command '{verb}': use listen or send.");
                    return 1;
            }
        }

        /// <summary>
        /// Serves until Ctrl+C or SIGTERM.
        /// </summary>
        private static async Task ListenAsync(CentralServerSettings settings)
        {
            using var loggerFactory = CreateLoggerFactory();
            var services = new ServiceCollection();
            services.AddSingleton(loggerFactory);
            services.AddLogging();
            services.AddSingleton(settings);
            services.AddSingleton<AgentRegistry>();
            services.AddSingleton<MessageRecorder>();
            services.AddScoped(typeof(RecordingProcessor<>));
            services.AddScoped<BackgroundStatusProcessor>();
            services.AddScoped<ServerStatusProcessor>();
            services.AddScoped<AgentRegistrationProcessor>();
            services.AddScoped<DeregisterAgentProcessor>();
            services.AddScoped<CredentialsUpdateProcessor>();
            services.AddScoped<GraphInfoProcessor>();
            services.AddScoped<NodeConfigurationUpdateProcessor>();
            services.AddMessageQueue(settings.ToMessageQueueConfiguration(), new MessageQueueAuthenticationValidator(null), new FileSystem(), loggerFactory);

            await using var provider = services.BuildServiceProvider();
            var stop = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            Console.CancelKeyPress += (_, e) =>
            {
                e.Cancel = true;
                stop.TrySetResult();
            };
            using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, context =>
            {
                context.Cancel = true;
                stop.TrySetResult();
            });

            await provider.GetRequiredService<IMessageQueueClient>().StartAsync(CancellationToken.None);
            Console.WriteLine($"Central server stand-in listening on {settings.MqServer}:{settings.MqPort}; recording to {Path.GetFullPath(settings.RecordFile)}, agents in {Path.GetFullPath(settings.AgentsFile)}.");
            await stop.Task;
            await provider.GetRequiredService<IBusControl>().StopAsync();
        }

        public static ILoggerFactory CreateLoggerFactory() => LoggerFactory.Create(builder => builder
            .AddSimpleConsole(options =>
            {
                options.SingleLine = true;
                options.TimestampFormat = "HH:mm:ss ";
            })
            .AddFilter("MassTransit", LogLevel.Warning)
            .AddFilter("Seldavex", LogLevel.Warning));
    }
}
