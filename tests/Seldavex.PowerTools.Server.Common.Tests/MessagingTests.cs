using System.IO.Abstractions;
using System.Security.Cryptography;
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Configuration;

namespace Seldavex.PowerTools.Server.Common.Tests;

/// <summary>
/// Against the RabbitMQ on localhost (guest/guest); queues are temporary and named per run.
/// </summary>
public class MessagingTests
{
    private static readonly TimeSpan WAIT = TimeSpan.FromSeconds(20);
    private readonly string _run = Guid.NewGuid().ToString("N");

    [Fact]
    public async Task MessagePublishedByOneClientIsConsumedOnAnother()
    {
        var consumer = await StartAsync<PingConsumer, PingConsumerDefinition, PingMessage, PingProcessor>(new PingProcessor());
        var publisher = await StartAsync();

        await publisher.Client.PublishAsync(new PingMessage { Text = _run });

        Assert.Equal(_run, (await consumer.Processor.Received.Task.WaitAsync(WAIT)).Text);
        await StopAsync(consumer.Node, publisher);
    }

    [Fact]
    public async Task RequestIsAnsweredWithinItsTimeout()
    {
        var responder = await StartAsync<EchoConsumer, EchoConsumerDefinition, EchoRequest, EchoProcessor>(new EchoProcessor());
        var requester = await StartAsync();

        var response = await requester.Client.GetResponseAsync<EchoRequest, EchoResponse>(new EchoRequest { Text = _run }, WAIT);

        Assert.Equal(_run + "!", response.Text);
        await StopAsync(responder.Node, requester);
    }

    [Fact]
    public async Task RequestNobodyAnswersTimesOut()
    {
        var requester = await StartAsync();

        await Assert.ThrowsAsync<RequestTimeoutException>(() =>
            requester.Client.GetResponseAsync<UnansweredRequest, EchoResponse>(new UnansweredRequest(), TimeSpan.FromSeconds(1)));
        await StopAsync(requester);
    }

    [Fact]
    public async Task ShutdownMessageCancelsOnlyTheProcessOfItsQueueKey()
    {
        var exchange = ShutdownQueues.BuildAgentShutdownExchangeName(Guid.NewGuid());
        var background = new CancellationTokenSource();
        var admin = new CancellationTokenSource();
        var agent = await StartAsync(configure: (bus, _, _) =>
        {
            bus.SetupShutdownHandler(exchange, "background", background, NullLogger.Instance);
            bus.SetupShutdownHandler(exchange, "ptsadmin", admin, NullLogger.Instance);
        });
        var host = await StartAsync();

        var endpoint = await host.Bus.GetSendEndpoint(new Uri($"exchange:{exchange}?type=direct"));
        await endpoint.Send(new ShutdownMessage(), context => context.SetRoutingKey("background"));

        Assert.True(background.Token.WaitHandle.WaitOne(WAIT));
        Assert.False(admin.IsCancellationRequested);
        await StopAsync(agent, host);
    }

    [Fact]
    public async Task AgentMessageFilterStampsTheAgentKeyOnWhatItPublishes()
    {
        var agentKey = Guid.NewGuid();
        var filter = new AgentMessageFilter(agentKey, "agent-user");
        var consumer = await StartAsync<PingConsumer, PingConsumerDefinition, PingMessage, PingProcessor>(new PingProcessor());
        var agent = await StartAsync(configure: (bus, _, _) =>
        {
            bus.ConfigureSend(s => s.UseFilter(filter));
            bus.ConfigurePublish(p => p.UseFilter(filter));
        });

        await agent.Client.PublishAsync(new PingMessage { Text = _run });

        await consumer.Processor.Received.Task.WaitAsync(WAIT);
        Assert.Equal(agentKey.ToString(), consumer.Processor.AgentKey);
        await StopAsync(consumer.Node, agent);
    }

    [Fact]
    public async Task LogBatchKeepsEntryKindsAndSourcesOnTheWire()
    {
        var consumer = await StartAsync<VizQLBatchConsumer, VizQLBatchConsumerDefinition, BaseVizQLEntryBatch, VizQLBatchProcessor>(new VizQLBatchProcessor());
        var agent = await StartAsync();
        var entry = new LockSessionEntry(Guid.NewGuid(), new LogSource(LogGenerator.VizqlServer, "/logs/vizqlserver_1.txt", 1)) { TableauVizQLSessionId = _run };
        entry.ParseAndSetContentUrls("/t/sales/Forecast/Overview");

        await agent.Client.PublishManyAsync(new[] { new BaseVizQLEntryBatch(entry.AgentKey, new BaseVizQLEntry[] { entry }) });

        var received = Assert.IsType<LockSessionEntry>(Assert.Single((await consumer.Processor.Received.Task.WaitAsync(WAIT)).Messages));
        Assert.Equal(("sales", "Forecast", _run), (received.SiteContentUrl, received.WorkbookContentUrl, received.TableauVizQLSessionId));
        Assert.Equal((LogGenerator.VizQLServer, "/logs/vizqlserver_1.txt", (uint?)1), (received.Source.Generator, received.Source.FileName, received.Source.TableauProcessIndex));
        await StopAsync(consumer.Node, agent);
    }

    [Fact]
    public void ClientCertificateAuthenticationWithoutTlsIsRefused()
    {
        var config = Config();
        config.Authentication = MessageQueueAuthentication.ClientCertificate;

        Assert.Throws<InvalidOperationException>(() =>
            new ServiceCollection().AddMessageQueue(config, new MessageQueueAuthenticationValidator(null), new FileSystem(), NullLoggerFactory.Instance));
    }

    private static MessageQueueClientConfiguration Config()
    {
        var dataProtection = new AesDataProtection(RandomNumberGenerator.GetBytes(32));
        return new MessageQueueClientConfiguration(new MemorySettings(), null, dataProtection)
        {
            Server = "localhost",
            Username = "guest",
            Password = ProtectedString.Create("guest", dataProtection),
        };
    }

    private sealed record Node(ServiceProvider Services, IMessageQueueClient Client, IBusControl Bus);

    private sealed record ConsumerNode<TProcessor>(Node Node, TProcessor Processor);

    private async Task<Node> StartAsync(Action<IServiceCollection> addServices = null,
        Action<IRabbitMqBusFactoryConfigurator, IBusRegistrationContext, MessageQueueClientConfiguration> configure = null)
    {
        var services = new ServiceCollection().AddLogging();
        addServices?.Invoke(services);
        services.AddMessageQueue(Config(), new MessageQueueAuthenticationValidator(null), new FileSystem(), NullLoggerFactory.Instance, configure);
        var provider = services.BuildServiceProvider();
        var client = provider.GetRequiredService<IMessageQueueClient>();
        await client.StartAsync(CancellationToken.None);
        return new Node(provider, client, provider.GetRequiredService<IBusControl>());
    }

    /// <summary>
    /// A node whose consumer listens on a temporary queue of this run, set up by the consumer's definition.
    /// </summary>
    private async Task<ConsumerNode<TProcessor>> StartAsync<TConsumer, TDefinition, TMessage, TProcessor>(TProcessor processor)
        where TConsumer : class, IConsumer<Batch<TMessage>>
        where TDefinition : class, IConsumerDefinition<TConsumer>
        where TMessage : class
        where TProcessor : class, ISingleMessageProcessor<TMessage>
    {
        var node = await StartAsync(s => s.AddSingleton(processor), (bus, context, _) =>
            bus.ReceiveEndpoint($"{typeof(TConsumer).Name}-{_run}", endpoint =>
            {
                endpoint.AutoDelete = true;
                endpoint.Durable = false;
                var definition = (TDefinition)Activator.CreateInstance(typeof(TDefinition), (IServiceProvider)context);
                endpoint.Consumer(() => (TConsumer)Activator.CreateInstance(typeof(TConsumer), (IServiceProvider)context),
                    consumer => definition.Configure(endpoint, consumer, context));
            }));
        return new ConsumerNode<TProcessor>(node, processor);
    }

    private static async Task StopAsync(params Node[] nodes)
    {
        foreach (var node in nodes)
        {
            await node.Bus.StopAsync();
            await node.Services.DisposeAsync();
        }
    }
}

public class PingMessage
{
    public string Text { get; set; }
}

public class EchoRequest
{
    public string Text { get; set; }
}

public class EchoResponse
{
    public string Text { get; set; }
}

public class UnansweredRequest
{
}

public class PingProcessor : ISingleMessageProcessor<PingMessage>
{
    public TaskCompletionSource<PingMessage> Received { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public string AgentKey { get; private set; }

    public Task ProcessAsync(PingMessage message, IMessageProcessingContext<PingMessage> context, CancellationToken cancel)
    {
        AgentKey = context.ContextLookup.GetConsumeContext(message).Headers.Get<string>(AgentMessageFilter.AGENT_KEY_HEADER);
        Received.TrySetResult(message);
        return Task.CompletedTask;
    }
}

public class EchoProcessor : SingleMessageProcessor<EchoRequest>
{
    public EchoProcessor() : base(new ServiceCollection().BuildServiceProvider()) { }

    public override Task ProcessAsync(EchoRequest message, IMessageProcessingContext<EchoRequest> context, CancellationToken cancel)
    {
        context.SetResponse(new EchoResponse { Text = message.Text + "!" });
        return Task.CompletedTask;
    }
}

public class VizQLBatchProcessor : ISingleMessageProcessor<BaseVizQLEntryBatch>
{
    public TaskCompletionSource<BaseVizQLEntryBatch> Received { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public Task ProcessAsync(BaseVizQLEntryBatch message, IMessageProcessingContext<BaseVizQLEntryBatch> context, CancellationToken cancel)
    {
        Received.TrySetResult(message);
        return Task.CompletedTask;
    }
}

public class VizQLBatchConsumer : MessageConsumer<VizQLBatchProcessor, BaseVizQLEntryBatch>
{
    public VizQLBatchConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
}

public class VizQLBatchConsumerDefinition : MessageConsumerDefinition<VizQLBatchConsumer, BaseVizQLEntryBatch>
{
    public VizQLBatchConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
}

public class PingConsumer : MessageConsumer<PingProcessor, PingMessage>
{
    public PingConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
}

public class PingConsumerDefinition : MessageConsumerDefinition<PingConsumer, PingMessage>
{
    public PingConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single) { }
}

public class EchoConsumer : MessageConsumer<EchoProcessor, EchoRequest>
{
    public EchoConsumer(IServiceProvider serviceProvider) : base(serviceProvider) { }
}

public class EchoConsumerDefinition : MessageConsumerDefinition<EchoConsumer, EchoRequest>
{
    public EchoConsumerDefinition(IServiceProvider serviceProvider) : base(serviceProvider, RmtBatchOptions.Single, singleActiveConsumer: true) { }
}

/// <summary>
/// Settings held in memory.
/// </summary>
internal sealed class MemorySettings : ISettingValueContainer
{
    private readonly Dictionary<string, object> _values = new();

    public T GetValue<T>(Setting<T> setting) => _values.TryGetValue(setting.Key, out var value) ? (T)value : setting.DefaultValue;

    public void SetValue<T>(Setting<T> setting, T value) => _values[setting.Key] = value;

    public object GetValue(ISetting setting) => _values.TryGetValue(setting.Key, out var value) ? value : setting.DefaultValue;

    public void SetValue(ISetting setting, object value) => _values[setting.Key] = value;
}
