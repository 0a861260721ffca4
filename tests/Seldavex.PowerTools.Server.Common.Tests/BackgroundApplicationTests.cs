using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Background;
using Seldavex.PowerTools.Server.Common.Background.Processing;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics.MetricAttributes;

namespace Seldavex.PowerTools.Server.Common.Tests;

[Collection(nameof(ExitCodeCollection))]
public class BackgroundApplicationTests : IDisposable
{
    /// <summary>
    /// Counts its runs; the third run stops the application.
    /// </summary>
    private sealed class HeartbeatTask : IBackgroundTask
    {
        private readonly Runs _runs;
        private readonly IBackgroundApplicationLifetime _lifetime;

        public HeartbeatTask(Runs runs, IBackgroundApplicationLifetime lifetime)
        {
            _runs = runs;
            _lifetime = lifetime;
        }

        public Task ProcessAsync(IBackgroundTaskProcessingContext context, CancellationToken cancel)
        {
            if (Interlocked.Increment(ref _runs.Count) == 3)
            {
                _lifetime.StopApplication();
            }
            return Task.CompletedTask;
        }
    }

    private sealed class Runs
    {
        public int Count;
    }

    /// <summary>
    /// Stands for the message bus, which runs as a hosted service.
    /// </summary>
    private sealed class Bus : IHostedService
    {
        public bool Started, Stopped;

        public Task StartAsync(CancellationToken cancel) => Task.FromResult(Started = true);
        public Task StopAsync(CancellationToken cancel) => Task.FromResult(Stopped = true);
    }

    private sealed class TestApplication : BackgroundApplication
    {
        public readonly Runs Runs = new Runs();
        public readonly Bus Bus = new Bus();
        public Task Heartbeat;
        public Task Waiter;
        public StringWriter CommandOutput;
        public bool EnforceRunMode;

        protected override string Title => "Test application";
        protected override string LogSubDirectory => "background";
        protected override bool StartupEnforceRunMode => EnforceRunMode;

        protected override void ConfigureServices(IServiceCollection services, IBootstrapLog bootstrapLog)
        {
            services.AddSingleton(Runs).AddSingleton<IHostedService>(Bus);
            if (CommandOutput != null)
            {
                services.AddSingleton<ICommandOutputWriter>(new CommandOutputWriter(NullLogger.Instance, CommandOutput));
                services.AddSingleton<IAdminCommander>(sp => new CommandLineTests.Commander(sp));
            }
        }

        protected override Task StartBackgroundTasksAsync(IAppendOnlyBackgroundTaskListBuilder tasks)
        {
            Heartbeat = PeriodicTask<HeartbeatTask>.StartAsync(Services, TaskTypeValue.AgentHeartbeat,
                new FixedTaskLoopDelay(TimeSpan.FromMilliseconds(20)), HighPriorityTaskScheduler, CancelToken);
            Waiter = Task.Delay(Timeout.Infinite, CancelToken);
            tasks.Add(Heartbeat);
            tasks.Add(Waiter);
            return Task.CompletedTask;
        }
    }

    private readonly string _root = Directory.CreateTempSubdirectory("background-").FullName;

    public void Dispose()
    {
        Environment.ExitCode = 0;
        Directory.Delete(_root, true);
    }

    [Fact]
    public async Task StartsItsTasksAndStopsThemWhenCancelled()
    {
        var app = new TestApplication();

        await app.RunAsync(new[] { "--RootDirectory=" + _root }).WaitAsync(TimeSpan.FromSeconds(30));

        Assert.Equal(3, app.Runs.Count);
        Assert.True(app.Bus.Started && app.Bus.Stopped);
        Assert.True(app.Heartbeat.IsCompletedSuccessfully);
        Assert.True(app.Waiter.IsCanceled);
        Assert.Equal(0, Environment.ExitCode);
        var log = File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(_root, "logs", "background"))));
        Assert.Contains("Test application stopped.", log);
    }

    [Fact]
    public async Task RunsTheAdminCommandTheArgumentsNameInsteadOfItsTasks()
    {
        var app = new TestApplication { CommandOutput = new StringWriter() };

        await app.RunAsync(new[] { "--RootDirectory=" + _root, "greet", "--name=admin" }).WaitAsync(TimeSpan.FromSeconds(30));

        Assert.Equal("Hello admin", app.CommandOutput.ToString().Trim());
        Assert.Null(app.Heartbeat);
    }

    [Fact]
    public async Task StartsNoTasksWithoutARunningSystemStatus()
    {
        var app = new TestApplication { EnforceRunMode = true };

        await app.RunAsync(new[] { "--RootDirectory=" + _root }).WaitAsync(TimeSpan.FromSeconds(30));

        Assert.Null(app.Heartbeat);
        Assert.True(app.Bus.Stopped);
    }
}
