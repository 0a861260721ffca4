using MonitoredServer;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Tests;

[Collection("server")]
public class ConnectionTests(ServerFixture server)
{
    private static readonly CancellationToken None = CancellationToken.None;

    [Fact]
    public async Task Connect_reads_the_server_version()
    {
        var result = await SeldavexServerClient.Default.ConnectAsync(server.Url, None);

        Assert.True(result.Success, result.Exception?.ToString());
        var connection = result.AssertConnection();
        Assert.Equal(ServerData.RestApiVersion, connection.ServerInfo.RestApiVersion.ToString());
        Assert.NotNull(connection.WgServerApi);
    }

    [Fact]
    public async Task Connect_to_an_unreachable_url_fails()
    {
        var result = await SeldavexServerClient.Default.ConnectAsync("http://127.0.0.1:1", None);

        Assert.False(result.Success);
        Assert.NotNull(result.Exception);
    }

    [Fact]
    public async Task Sign_in_with_a_password_and_sign_out()
    {
        var connection = await server.ConnectAsync();

        var signIn = await connection.RestApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None);
        var site = signIn.AssertSiteConnection();

        Assert.Equal(ServerData.AdminName, site.CurrentUser.Name);
        Assert.Equal("Default", site.CurrentSite.Name);
        var sessions = server.Host.Data.Sessions.Count;
        site.Dispose();
        Assert.Equal(sessions - 1, server.Host.Data.Sessions.Count);
    }
}
