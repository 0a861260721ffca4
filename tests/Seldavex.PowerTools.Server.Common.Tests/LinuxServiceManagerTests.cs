using System.IO.Abstractions;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Common.Tests;

/// <summary>
/// Runs the manager against the systemctl stand-in (stubs/systemctl), put first on PATH, which records its calls.
/// </summary>
public class LinuxServiceManagerTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "systemctl-" + Guid.NewGuid());
    private readonly string _calls;
    private readonly string _oldPath = Environment.GetEnvironmentVariable("PATH");
    private readonly LinuxServiceManager _manager = new LinuxServiceManager(new FileSystem(), NullLogger<LinuxServiceManager>.Instance);
    private readonly LinuxServiceDescription _service;

    public LinuxServiceManagerTests()
    {
        var stubDir = Path.Combine(AppContext.BaseDirectory, "systemctl");
        File.SetUnixFileMode(Path.Combine(stubDir, "systemctl"), (UnixFileMode)0b111_101_101);
        Environment.SetEnvironmentVariable("PATH", stubDir + Path.PathSeparator + _oldPath);
        _calls = Path.Combine(_dir, "calls.txt");
        Environment.SetEnvironmentVariable("SYSTEMCTL_STUB_LOG", _calls);
        Directory.CreateDirectory(_dir);
        _service = new LinuxServiceDescription(
            new ServiceDescription("test-agent", "Test Agent", "Agent for tests", "--test-agent", 1),
            new LinuxServiceFile(Path.Combine(_dir, "units", "test-agent.service"), "[Service]\nExecStart=/opt/test-agent\n"));
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("PATH", _oldPath);
        Environment.SetEnvironmentVariable("SYSTEMCTL_STUB_LOG", null);
        Environment.SetEnvironmentVariable("SYSTEMCTL_STUB_EXIT_CODE", null);
    }

    private string[] Calls() => File.Exists(_calls) ? File.ReadAllLines(_calls) : Array.Empty<string>();

    [Fact]
    public void InstallStartStopUninstallIssueSystemctlCalls()
    {
        Assert.True(_manager.Install(_service, CancellationToken.None));
        Assert.Equal("[Service]\nExecStart=/opt/test-agent\n", File.ReadAllText(_service.ServiceFile.Path));
        Assert.True(_manager.Start("test-agent", CancellationToken.None));
        Assert.True(_manager.Stop("test-agent", CancellationToken.None));
        Assert.True(_manager.Uninstall(_service, CancellationToken.None));

        Assert.False(File.Exists(_service.ServiceFile.Path));
        Assert.Equal(new[]
        {
            "daemon-reload", "enable test-agent",
            "start test-agent",
            "stop test-agent",
            "stop test-agent", "disable test-agent", "daemon-reload",
        }, Calls());
    }

    [Fact]
    public void FailingSystemctlFailsTheCommand()
    {
        Environment.SetEnvironmentVariable("SYSTEMCTL_STUB_EXIT_CODE", "5");

        Assert.False(_manager.Install(_service, CancellationToken.None));
        Assert.False(_manager.Start("test-agent", CancellationToken.None));
        Assert.Equal(new[] { "daemon-reload", "start test-agent" }, Calls());
    }

    [Fact]
    public void UninstallOfServiceWithoutUnitFileCallsNothing()
    {
        Assert.True(_manager.Uninstall(_service, CancellationToken.None));
        Assert.Empty(Calls());
    }
}
