using System.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.Host.Tests;

/// <summary>
/// Runs the agent host program from the build output, beside it the agent background program (015), each run with its
/// own root directory (PTS_RootDirectory). Where a test needs a child that lives until stopped, it runs a copy of the output
/// whose background program is a tiny script, which records its PID and its parent's and ends on the Ctrl+C (end of input)
/// the host writes on its stdin.
/// </summary>
public class AgentHostTests : IDisposable
{
    private const string HOST_DLL = "Seldavex.PowerTools.Server.Agent.Host.dll";
    private static readonly Lazy<string> TinyChildInstall = new(CopyWithTinyChild);
    private readonly string _root = Path.Combine(Path.GetTempPath(), "agent-host-" + Guid.NewGuid());
    private readonly string _pids;
    private readonly List<Process> _hosts = new();

    public AgentHostTests()
    {
        Directory.CreateDirectory(Path.Combine(_root, "config"));
        _pids = Path.Combine(_root, "child.pids");
        File.SetUnixFileMode(Path.Combine(AppContext.BaseDirectory, "systemctl", "systemctl"), (UnixFileMode)0b111_101_101);
    }

    public void Dispose()
    {
        foreach (var host in _hosts.Where(h => !h.HasExited))
        {
            host.Kill(entireProcessTree: true);
            host.WaitForExit();
        }
        Directory.Delete(_root, recursive: true);
    }

    private static string CopyWithTinyChild()
    {
        var dir = Path.Combine(Path.GetTempPath(), "agent-host-install");
        if (Directory.Exists(dir))
        {
            Directory.Delete(dir, recursive: true);
        }
        foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(dir, Path.GetRelativePath(AppContext.BaseDirectory, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        var child = Path.Combine(dir, AgentHostService.BackgroundExeName);
        File.WriteAllText(child, "#!/bin/sh\necho \"$$ $ptParentPid\" >> \"$PTS_RootDirectory/child.pids\"\nread -r _\n");
        File.SetUnixFileMode(child, (UnixFileMode)0b111_101_101);
        return dir;
    }

    private Process StartHost(bool runBackground, params string[] args) => StartHost(AppContext.BaseDirectory, runBackground, args);

    /// <summary>Sets <c>server:background:run</c> as the programs save their settings: written beside the file and moved over it.</summary>
    private void WriteConfig(bool runBackground)
    {
        var config = Path.Combine(_root, "config", "config.json");
        File.WriteAllText(config + ".tmp", $"{{\"server\":{{\"background\":{{\"run\":{runBackground.ToString().ToLowerInvariant()}}}}}}}");
        File.Move(config + ".tmp", config, true);
    }

    private Process StartHost(string dir, bool runBackground, params string[] args)
    {
        WriteConfig(runBackground);
        var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        info.ArgumentList.Add(Path.Combine(dir, HOST_DLL));
        foreach (var arg in args)
        {
            info.ArgumentList.Add(arg);
        }
        info.Environment["PTS_RootDirectory"] = _root;
        info.Environment["PATH"] = Path.Combine(AppContext.BaseDirectory, "systemctl") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
        info.Environment["SYSTEMCTL_STUB_LOG"] = Path.Combine(_root, "systemctl.calls");
        info.Environment["SYSTEMCTL_STUB_STATE"] = Path.Combine(_root, "systemctl.state");
        info.Environment["SYSTEMCTL_STUB_UNIT_DIR"] = "/etc/systemd/system";
        var host = Process.Start(info);
        host.BeginOutputReadLine();
        _hosts.Add(host);
        return host;
    }

    private int RunHost(params string[] args)
    {
        var host = StartHost(false, args);
        Assert.True(host.WaitForExit(60_000));
        return host.ExitCode;
    }

    /// <summary>Waits for the n-th start of the child; returns its PID and its parent's as it saw them.</summary>
    private (int Pid, int ParentPid) WaitForChild(int n)
    {
        var sw = Stopwatch.StartNew();
        while (sw.Elapsed < TimeSpan.FromSeconds(30))
        {
            var lines = File.Exists(_pids) ? File.ReadAllLines(_pids) : Array.Empty<string>();
            if (lines.Length >= n)
            {
                var parts = lines[n - 1].Split(' ');
                return (int.Parse(parts[0]), int.Parse(parts[1]));
            }
            Thread.Sleep(100);
        }
        throw new TimeoutException($"Child start {n} not seen.");
    }

    private static void Signal(string signal, int pid) => Process.Start("kill", new[] { "-" + signal, pid.ToString() }).WaitForExit();

    private static bool IsRunning(int pid) => File.Exists($"/proc/{pid}/stat") && !File.ReadAllText($"/proc/{pid}/stat").Contains(") Z ");

    /// <summary>
    /// Without a message queue the background program finds no system status, starts no tasks and ends; the host starts it again.
    /// </summary>
    [Fact]
    public void HostStartsTheBackgroundProcessAndRestartsItAfterItEnds()
    {
        var host = StartHost(true);
        var log = Path.Combine(_root, "logs", "background");
        var starts = Array.Empty<string>();

        var sw = Stopwatch.StartNew();
        while (starts.Length < 2 && sw.Elapsed < TimeSpan.FromSeconds(60))
        {
            Thread.Sleep(200);
            starts = Directory.Exists(log)
                ? Directory.GetFiles(log, "bootstrap-*.log").SelectMany(f => File.ReadAllLines(f)).Where(l => l.Contains("Starting Agent")).ToArray()
                : starts;
        }

        Assert.True(starts.Length >= 2);
        Assert.NotEqual(starts[0][starts[0].IndexOf("(process")..], starts[1][starts[1].IndexOf("(process")..]);
        Assert.False(host.HasExited);
    }

    [Fact]
    public void HostRestartsAKilledChildAfterBackOff()
    {
        var host = StartHost(TinyChildInstall.Value, true);

        var first = WaitForChild(1);
        Assert.Equal(host.Id, first.ParentPid);
        var killed = Stopwatch.StartNew();
        Signal("KILL", first.Pid);
        var second = WaitForChild(2);

        // A child that ended with an error is started again after a back-off of 2 s.
        Assert.True(killed.Elapsed >= TimeSpan.FromSeconds(1.5));
        Assert.NotEqual(first.Pid, second.Pid);
        Assert.Equal(host.Id, second.ParentPid);
    }

    [Fact]
    public void TheChildIsStoppedAndNotStartedAgainWhileTheSettingIsCleared()
    {
        StartHost(TinyChildInstall.Value, true);
        var first = WaitForChild(1);

        WriteConfig(false);
        var sw = Stopwatch.StartNew();
        while (IsRunning(first.Pid) && sw.Elapsed < TimeSpan.FromSeconds(30))
        {
            Thread.Sleep(100);
        }
        Thread.Sleep(3000);

        Assert.False(IsRunning(first.Pid));
        Assert.Single(File.ReadAllLines(_pids));
        WriteConfig(true);
        WaitForChild(2);
    }

    [Fact]
    public void StoppingTheHostStopsTheChild()
    {
        var host = StartHost(TinyChildInstall.Value, true);
        var child = WaitForChild(1);

        Signal("TERM", host.Id);

        Assert.True(host.WaitForExit(30_000));
        Assert.False(IsRunning(child.Pid));
    }

    [Fact]
    public void BackgroundProcessIsNotStartedWhenNotSet()
    {
        var host = StartHost(false);
        Thread.Sleep(5000);

        Assert.False(host.HasExited);
        Assert.False(Directory.Exists(Path.Combine(_root, "logs", "background")));
    }

    [Fact]
    public void ServiceCommandsIssueTheSystemdCalls()
    {
        var unit = "/etc/systemd/system/" + Common.Service.PowerToolsServiceNames.AGENT_SERVICE + ".service";
        var state = Path.Combine(_root, "systemctl.state", Common.Service.PowerToolsServiceNames.AGENT_SERVICE);

        Assert.Equal(0, RunHost("install"));
        Assert.Contains("ExecStart=", File.ReadAllText(unit));
        Assert.Equal(0, RunHost("start"));
        Assert.True(File.Exists(state + ".enabled") && File.Exists(state + ".active"));
        Assert.Equal(0, RunHost("stop"));
        Assert.Equal(0, RunHost("uninstall"));

        Assert.False(File.Exists(unit));
        Assert.False(File.Exists(state + ".enabled") || File.Exists(state + ".active"));
        var name = Common.Service.PowerToolsServiceNames.AGENT_SERVICE;
        Assert.Equal(new[] { "daemon-reload", "enable " + name, "start " + name, "stop " + name, "stop " + name, "disable " + name, "daemon-reload" },
            File.ReadAllLines(Path.Combine(_root, "systemctl.calls")));
    }

    [Fact]
    public void StartingAServiceThatIsNotInstalledFails()
    {
        Assert.Equal(2, RunHost("start"));
    }

    [Fact]
    public void SecondHostInstanceIsRefused()
    {
        StartHost(TinyChildInstall.Value, true);
        WaitForChild(1);

        var second = StartHost(TinyChildInstall.Value, true);

        Assert.True(second.WaitForExit(30_000));
        Assert.Equal(1, second.ExitCode);
    }
}
