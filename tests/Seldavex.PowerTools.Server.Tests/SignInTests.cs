using MonitoredServer;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Tests;

[Collection("server")]
public class SignInTests(ServerFixture server)
{
    private static readonly CancellationToken None = CancellationToken.None;

    [Fact]
    public async Task Personal_access_token_then_its_session_token_sign_in()
    {
        var connection = await server.ConnectAsync();
        var info = new SeldavexServerConnectionInfo
        {
            SiteUrlNamespace = "", UsePersonalAccessToken = true,
            PersonalAccessTokenName = ServerData.TokenName, PersonalAccessTokenSecret = ServerData.TokenSecret,
        };

        using var patSite = (await connection.RestApi.SignInAsync(info, None)).AssertSiteConnection();
        Assert.Equal(ServerData.AdminName, patSite.CurrentUser.Name);

        using var tokenSite = (await connection.RestApi.SignInAsync("", info.AuthToken, None)).AssertSiteConnection();
        Assert.Equal(patSite.CurrentUser.Id, tokenSite.CurrentUser.Id);
    }

    [Fact]
    public async Task Wrong_password_is_refused_with_the_server_error()
    {
        var connection = await server.ConnectAsync();

        var result = await connection.RestApi.SignInAsync("", ServerData.AdminName, "wrong", None);

        Assert.False(result.Success);
        Assert.Equal(System.Net.HttpStatusCode.Unauthorized, result.StatusCode);
        Assert.Equal("401001", Assert.IsType<SeldavexServerException>(result.Exception).Code);
    }

    [Fact]
    public async Task An_expired_session_is_signed_in_again_for_later_calls()
    {
        using var site = await server.SignInAsync();
        server.Host.Data.Sessions.Clear();

        var expired = await site.ListAllSitePagesAsync(None);
        for (var i = 0; i < 50 && server.Host.Data.Sessions.IsEmpty; i++)
        {
            await Task.Delay(100);
        }

        Assert.Equal(System.Net.HttpStatusCode.Unauthorized, expired.StatusCode);
        Assert.True((await site.ListAllSitePagesAsync(None)).Success);
    }
}
