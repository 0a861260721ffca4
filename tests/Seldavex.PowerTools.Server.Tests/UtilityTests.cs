using System.Diagnostics;
using System.Text.RegularExpressions;
using MonitoredServer;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Throttling;
using Seldavex.PowerTools.Server.Utility;

namespace Seldavex.PowerTools.Server.Tests;

[Collection("server")]
public class UtilityTests(ServerFixture server)
{
    private static readonly CancellationToken None = CancellationToken.None;

    [Fact]
    public async Task Rest_and_WgServer_workbooks_are_joined()
    {
        var connection = await server.ConnectAsync();
        using var rest = (await connection.RestApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();
        using var wg = (await connection.WgServerApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();

        var joined = await new WorkbookJoiner(wg, rest).FetchAllAsync(None);

        Assert.True(joined.Success, joined.Exception?.ToString());
        Assert.Equal(server.Host.Data.Workbooks.Count, joined.Data.Count);
        Assert.All(joined.Data, x => Assert.Equal(x.RestItem.Id, x.WgItem.Luid));
    }

    [Fact]
    public async Task The_project_tree_nests_child_projects()
    {
        using var site = await server.SignInAsync();
        var parent = (await site.Projects.CreateAsync(null, "Regions", null, null, None)).Data;
        await site.Projects.CreateAsync(parent.Id, "North", null, null, None);

        var tree = await new ProjectHierarchyLoader(site).BuildProjectTreeAsync(None);

        var regions = tree.Data.Single(x => x.ServerProject.Name == "Regions");
        var north = Assert.Single(regions.ChildProjects);
        Assert.Same(regions, north.Parent);
        Assert.Contains(tree.Data, x => ReferenceEquals(x, north));
    }

    [Fact]
    public async Task The_project_tree_gives_each_project_only_its_direct_children()
    {
        using var site = await server.SignInAsync();
        var world = (await site.Projects.CreateAsync(null, "World", null, null, None)).Data;
        var europe = (await site.Projects.CreateAsync(world.Id, "Europe", null, null, None)).Data;
        await site.Projects.CreateAsync(europe.Id, "France", null, null, None);

        var tree = await new ProjectHierarchyLoader(site).BuildProjectTreeAsync(None);

        var top = tree.Data.Single(x => x.ServerProject.Name == "World");
        var middle = Assert.Single(top.ChildProjects);
        Assert.Equal("Europe", middle.ServerProject.Name);
        Assert.Equal("France", Assert.Single(middle.ChildProjects).ServerProject.Name);
        Assert.Single(tree.Data, x => x.ServerProject.Name == "France");
    }

    [Fact]
    public async Task The_connection_cache_returns_the_same_connection()
    {
        var options = new StaticTableauServerConnectionOptionsCache();
        using var cache = new ThreadSafeTableauServerConnectionCache(new DefaultClientTableauServerConnectionFactory(options, SeldavexServerClient.Default));
        var info = new SeldavexServerConnectionInfo { Url = server.Url, SiteUrlNamespace = "", Username = ServerData.AdminName, Password = ServerData.AdminPassword };

        var first = await cache.GetRestSiteConnectionAsync(info, None);
        var second = await cache.GetRestSiteConnectionAsync(info, None);

        Assert.True(first.Success, first.Exception?.ToString());
        Assert.Same(first.AssertSiteConnection(), second.AssertSiteConnection());
    }

    [Fact]
    public async Task Loading_views_of_a_workbook_that_has_them_reports_it_populated()
    {
        var connection = await server.ConnectAsync();
        using var rest = (await connection.RestApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();
        using var wg = (await connection.WgServerApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();
        var workbook = (await rest.Workbooks.ListAllPagesForSiteAsync(None)).Data.First(x => x.Name == "Sales");
        var loader = new OnDemandWorkbookViewLoader(rest, wg);
        await loader.LoadViewsAsync(workbook, None);

        var again = await loader.LoadViewsAsync(workbook, None);

        Assert.True(again.Success, again.Exception?.ToString());
        Assert.Same(workbook, Assert.Single(again.Data.PopulatedWorkbooks));
        Assert.Empty(again.Data.FailedWorkbooks);
    }

    [Fact]
    public async Task Throttling_holds_requests_to_the_configured_rate()
    {
        var options = new TableauServerConnectionOptions
        {
            UrlThrottlingPatterns = { new UrlPatternThrottlingConfiguration(new Regex("/serverinfo"), TimeSpan.FromMilliseconds(300)) },
        };
        var connection = (await SeldavexServerClient.Default.ConnectAsync(server.Url, options, None)).AssertConnection();

        var watch = Stopwatch.StartNew();
        for (var i = 0; i < 3; i++)
        {
            Assert.True((await connection.RestApi.Server.GetInfoAsync(None)).Success);
        }

        Assert.True(watch.Elapsed >= TimeSpan.FromMilliseconds(550), watch.Elapsed.ToString());
    }
}
