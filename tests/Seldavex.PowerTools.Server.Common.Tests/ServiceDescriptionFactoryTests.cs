using System.IO.Abstractions;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common.Service;

namespace Seldavex.PowerTools.Server.Common.Tests;

public class ServiceDescriptionFactoryTests
{
    private sealed class Factory : BaseServiceDescriptionFactory
    {
        public Factory() : base(null, null, new FileSystem(), NullLogger.Instance) { }

        public override string HostServiceName => "svc-host";

        protected override IDictionary<string, IServiceDescription> ServiceDescriptionsByName { get; } = new IServiceDescription[]
        {
            new ServiceDescription("svc-worker", "Worker", "Worker service", "--svc-worker", 2),
            new ServiceDescription("svc-host", "Host", "Host service", "--svc-host", 1),
        }.ToDictionary(d => d.Name);

        protected override IWindowsServiceDescription GetWindowsService(string serviceName) => throw new NotSupportedException();

        protected override ILinuxServiceDescription GetLinuxService(string serviceName)
        {
            var description = ServiceDescriptionsByName[serviceName];
            return new LinuxServiceDescription(description, HostServiceFile(description.Name, description.DisplayName, "/opt/svc/" + serviceName));
        }
    }

    private static List<string> Run(string[] args, bool reverse = false)
    {
        var names = new List<string>();
        new Factory().RunForMatchingLinuxServices(args, s => { names.Add(s.Name); return true; }, reverse);
        return names;
    }

    [Fact]
    public void RunsForTheNamedServicesInInstallOrderOrReversed()
    {
        Assert.Equal(new[] { "svc-host", "svc-worker" }, Run(new[] { "install" }));
        Assert.Equal(new[] { "svc-worker", "svc-host" }, Run(new[] { "stop" }, reverse: true));
        Assert.Equal(new[] { "svc-worker" }, Run(new[] { "start", "--svc-worker" }));
    }

    [Fact]
    public void FailsWhenAnyServiceFailsButRunsThemAll()
    {
        var names = new List<string>();
        var ok = new Factory().RunForMatchingLinuxServices(new[] { "install" }, s => { names.Add(s.Name); return s.Name != "svc-host"; });

        Assert.False(ok);
        Assert.Equal(2, names.Count);
    }

    [Fact]
    public void HostServiceFileIsASystemdUnitRunningTheExecutable()
    {
        LinuxServiceFile file = null;
        new Factory().RunForMatchingLinuxServices(new[] { "--svc-host" }, s => { file = s.ServiceFile; return true; });

        Assert.Equal("/etc/systemd/system/svc-host.service", file.Path);
        Assert.Contains("ExecStart=/opt/svc/svc-host\n", file.Contents);
        Assert.Contains("WantedBy=multi-user.target", file.Contents);
    }
}
