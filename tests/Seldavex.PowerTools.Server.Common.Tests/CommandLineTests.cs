using System.IO.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.Tests;

/// <summary>
/// The tests that read the process exit code run one at a time.
/// </summary>
[CollectionDefinition(nameof(ExitCodeCollection), DisableParallelization = true)]
public class ExitCodeCollection
{
}

[Collection(nameof(ExitCodeCollection))]
public class CommandLineTests : IDisposable
{
    internal sealed class GreetCommand : BaseCommand
    {
        private string _name = "world";

        public GreetCommand(IServiceProvider services)
            : base(services, null, new FileSystem(), new CommandInput(new StringReader("")), NullLoggerFactory.Instance, NoopMetricsLogger.Instance)
        {
            Options.Add("name=", "Who to greet", n => _name = n);
        }

        public override string CommandName => "greet";
        public override string CommandShortDesc => "Greets someone";
        public override bool RequiresDatabaseAccess => false;

        public override Task ExecuteAsync(CancellationToken cancel)
        {
            Output.WriteLine("Hello {name}", _name);
            return Task.CompletedTask;
        }
    }

    private sealed class SecretCommand : BaseCommand
    {
        public SecretCommand(IServiceProvider services)
            : base(services, null, new FileSystem(), null, NullLoggerFactory.Instance, NoopMetricsLogger.Instance)
        {
        }

        public override string CommandName => "secret";
        public override string CommandShortDesc => "Developer only";
        public override bool IsDeveloperCommand => true;
        public override bool RequiresDatabaseAccess => false;
        public override Task ExecuteAsync(CancellationToken cancel) => Task.CompletedTask;
    }

    internal sealed class Commander : BaseAdminCommander
    {
        public Commander(IServiceProvider services)
            : base(null, services, null, new FileSystem(), null, NullLoggerFactory.Instance, NoopMetricsLogger.Instance)
        {
            RegisterCommand(new GreetCommand(services));
            RegisterCommand(new SecretCommand(services));
        }
    }

    private readonly StringWriter _output = new StringWriter();
    private readonly Commander _commander;

    public CommandLineTests()
    {
        Environment.ExitCode = 0;
        var services = new ServiceCollection()
            .AddSingleton<ICommandOutputWriter>(new CommandOutputWriter(NullLogger.Instance, _output))
            .BuildServiceProvider();
        _commander = new Commander(services);
    }

    public void Dispose() => Environment.ExitCode = 0;

    [Fact]
    public async Task ListsItsCommandsAsHelp()
    {
        Assert.True(_commander.IsCommand(new[] { "help" }));
        Assert.Equal(ExitCodes.SUCCESS, await _commander.ExecuteAsync(Array.Empty<string>(), CancellationToken.None));

        var help = _output.ToString();
        Assert.Contains("greet  Greets someone", help);
        Assert.DoesNotContain("secret", help);
    }

    [Fact]
    public async Task RunsTheNamedCommandWithItsOptions()
    {
        Assert.True(_commander.IsCommand(new[] { "--verbose", "greet" }));
        var exitCode = await _commander.ExecuteAsync(new[] { "--verbose", "greet", "--name=agent" }, CancellationToken.None);

        Assert.Equal(ExitCodes.SUCCESS, exitCode);
        Assert.Equal("Hello agent", _output.ToString().Trim());
    }

    [Fact]
    public async Task RefusesAnUnknownCommand()
    {
        Assert.True(_commander.IsCommand(new[] { "greeet" }));
        Assert.Equal(ExitCodes.ERROR, await _commander.ExecuteAsync(new[] { "greeet" }, CancellationToken.None));
        Assert.Contains("ERROR: Unknown command 'greeet'.", _output.ToString());
    }

    [Fact]
    public async Task RefusesAnUnknownOptionWithoutRunning()
    {
        Assert.Equal(ExitCodes.ERROR, await _commander.ExecuteAsync(new[] { "greet", "--nme=agent" }, CancellationToken.None));
        Assert.DoesNotContain("Hello", _output.ToString());
    }

    [Fact]
    public void OutputLinesSetTheExitCode()
    {
        var writer = new CommandOutputWriter(NullLogger.Instance, _output);

        writer.WriteLine("{count} file(s) in {dir}", 3, "/tmp");
        Assert.Equal(ExitCodes.SUCCESS, Environment.ExitCode);
        writer.WriteWarningLine("disk almost full");
        Assert.Equal(ExitCodes.WARNING, Environment.ExitCode);
        writer.WriteErrorLine("copy failed", new IOException("disk full"));
        ExitCodes.SetWarning(quietMode: true);

        Assert.Equal(ExitCodes.ERROR, Environment.ExitCode);
        Assert.Equal(new[] { "3 file(s) in /tmp", "WARNING: disk almost full", "ERROR: copy failed", "disk full" },
            _output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
