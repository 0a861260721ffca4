using MonitoredServer;
using Seldavex.PowerTools.Server.Utility;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Tests;

[Collection("server")]
public class WgServerTests(ServerFixture server)
{
    private static readonly CancellationToken None = CancellationToken.None;

    [Fact]
    public async Task WgServer_sign_in_reads_system_info_and_worker_process_status()
    {
        var connection = await server.ConnectAsync();

        using var site = (await connection.WgServerApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();
        var system = await site.System.GetSystemStatusAsync(None);
        var processes = await new WebServerInfoProcessStatusLister(site).ListAllAsync(None);

        Assert.Equal(Interfaces.AdminType.System, site.AdminType);
        Assert.True(system.Success, system.Exception?.ToString());
        Assert.Equal(ProcessStatus.Active, system.Data.Service.Status);
        Assert.Equal(ProcessStatus.Busy, Assert.Single(system.Data.Machines).Backgrounder.Single().Status);
        Assert.True(processes.Success, processes.Exception?.ToString());
        Assert.Equal(3, processes.Data.Length);
        Assert.Equal(ProcessStatus.Busy, processes.Data.Single(x => x.Port == 8250).Status);
    }

    [Fact]
    public async Task WgServer_sign_in_with_a_wrong_password_fails_with_the_server_code()
    {
        var connection = await server.ConnectAsync();

        var result = await connection.WgServerApi.SignInAsync("", ServerData.AdminName, "wrong", None);

        Assert.False(result.Success);
        Assert.Equal("1", Assert.IsType<Interfaces.SeldavexServerException>(result.Exception).Code);
    }
}
