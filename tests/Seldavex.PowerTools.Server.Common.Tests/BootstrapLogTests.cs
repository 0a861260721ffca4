using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;

namespace Seldavex.PowerTools.Server.Common.Tests;

public class BootstrapLogTests
{
    [Fact]
    public void WritesToItsFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "bootstrap-" + Guid.NewGuid(), "host");
        var log = new BootstrapLog(dir);

        log.LogInformation("Starting {app} version {version}", "agent", 5);
        log.LogError(new InvalidOperationException("boom"), "Failed");

        var text = File.ReadAllText(Assert.Single(Directory.GetFiles(dir, "bootstrap-*.log")));
        Assert.Contains("[Information] Starting agent version 5", text);
        Assert.Contains("[Error] Failed", text);
        Assert.Contains("System.InvalidOperationException: boom", text);
    }
}
