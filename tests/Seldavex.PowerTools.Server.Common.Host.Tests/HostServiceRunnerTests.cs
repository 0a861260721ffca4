using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Host.Commands;
using Seldavex.PowerTools.Server.Common.Host.Service;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Common.Host.Tests;

/// <summary>
/// Runs a host service in the generic host as the host program does on Linux, where the runner runs the service itself.
/// </summary>
public class HostServiceRunnerTests
{
    [Fact]
    public async Task StoppingTheHostWaitsForTheServiceToStop()
    {
        using var host = new HostBuilder().ConfigureServices(services => services
            .AddSingleton<ILogger>(NullLogger.Instance)
            .AddSingleton<IHostCommandProcessor, RunTheService>()
            .AddSingleton<ISingleInstanceAppGuard>(new SingleInstanceAppGuard("pts-test-" + Guid.NewGuid()))
            .AddSingleton<IServiceDescriptionFactory, NoServiceDescriptions>()
            .AddSingleton<SlowToStopService>()
            .AddHostedService<Runner>()).Build();
        await host.StartAsync();

        await host.StopAsync();

        Assert.True(host.Services.GetRequiredService<SlowToStopService>().Stopped);
    }

    public sealed class SlowToStopService : IHostService
    {
        public bool Stopped { get; private set; }

        public Task StartAsync(CancellationToken cancel) => Task.CompletedTask;

        public async Task StopAsync(CancellationToken cancel)
        {
            await Task.Delay(200, cancel);
            Stopped = true;
        }
    }

    public sealed class Runner(IServiceProvider services) : BaseHostServiceRunner<SlowToStopService>(services)
    {
        protected override WindowsServiceUserType DefaultUserType => WindowsServiceUserType.LocalUser;
    }

    public sealed class RunTheService : IHostCommandProcessor
    {
        public Task<HostCommandResult> ProcessAsync(string[] args, CancellationToken cancel) => Task.FromResult(HostCommandResult.RunService);

        public void CheckForErrorsAndExit()
        {
        }
    }

    public sealed class NoServiceDescriptions : IServiceDescriptionFactory
    {
        public IWindowsServiceDescription GetWindowsHostService() => throw new NotSupportedException();
        public IEnumerable<IWindowsServiceDescription> GetMatchingWindowsServices(string[] args) => throw new NotSupportedException();
        public bool RunForWindowsServices(IEnumerable<IWindowsServiceDescription> services, Func<IWindowsServiceDescription, bool> action, bool reverseOrder = false) => throw new NotSupportedException();
        public bool RunForMatchingLinuxServices(string[] args, Func<ILinuxServiceDescription, bool> action, bool reverseOrder = false) => throw new NotSupportedException();
    }
}
