using MonitoredServer;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Tests;

[Collection("server")]
public class SiteTests(ServerFixture server)
{
    private static readonly CancellationToken None = CancellationToken.None;

    [Fact]
    public async Task Sites_are_created_listed_and_deleted()
    {
        using var site = await server.SignInAsync();

        var created = await site.CreateSiteAsync("Finance", "finance", SiteAdminMode.ContentAndUsers, None);
        Assert.True(created.Success, created.Exception?.ToString());
        var all = await site.ListAllSitePagesAsync(None);
        Assert.Contains(all.Data, x => x.ContentUrl == "finance");

        var connection = await server.ConnectAsync();
        using (var finance = (await connection.RestApi.SignInAsync("finance", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection())
        {
            Assert.True((await finance.DeleteSiteAsync(None)).Success);
        }

        Assert.DoesNotContain((await site.ListAllSitePagesAsync(None)).Data, x => x.ContentUrl == "finance");
    }

    [Fact]
    public async Task A_site_is_created_with_the_admin_mode_asked_for()
    {
        using var site = await server.SignInAsync();

        var created = await site.CreateSiteAsync("Records", "records", SiteAdminMode.ContentOnly, None);

        Assert.True(created.Success, created.Exception?.ToString());
        Assert.Equal(SiteAdminMode.ContentOnly, created.Data.AdminMode);
        Assert.Equal("ContentOnly", server.Host.Data.Sites.Single(x => x.ContentUrl == "records").AdminMode);
    }

    [Fact]
    public async Task Creating_a_site_twice_reports_the_conflict()
    {
        using var site = await server.SignInAsync();
        await site.CreateSiteAsync("Twice", "twice", null, None);

        var again = await site.CreateSiteAsync("Twice", "twice", null, None);

        Assert.False(again.Success);
        Assert.Equal(System.Net.HttpStatusCode.Conflict, again.StatusCode);
    }
}
