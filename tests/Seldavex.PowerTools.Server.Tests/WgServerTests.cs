using MonitoredServer;
using Seldavex.PowerTools.Server.Utility;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains;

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
    public async Task WgServer_data_sources_are_listed_read_permitted_and_refreshed()
    {
        using var rest = await server.SignInAsync();
        var project = (await rest.Projects.ListAllPagesAsync(None)).Data.First(x => x.Name == "Default");
        var options = new Rest.Interfaces.DataSourcePublishOptions { Name = "Shipments", ProjectId = project.Id };
        var published = (await rest.DataSources.PublishAsync(new MemoryStream(new byte[] { 4, 5 }), options, None)).Data;
        var group = (await rest.Groups.ListAllPagesAsync(None)).Data.Single();
        var grant = new Rest.Serialization.Permissions.GranteeType
        {
            Group = new Rest.Serialization.Permissions.GranteeType.GroupType { Id = group.Id },
            Capabilities = new[] { new Rest.Serialization.Permissions.GranteeType.CapabilityType { Name = "Read", Mode = Interfaces.ModeType.Allow } },
        };
        await rest.DataSources.AddPermissionsAsync(published.Id, new Rest.Interfaces.IGrantee[] { grant }, None);
        var connection = await server.ConnectAsync();
        using var site = (await connection.WgServerApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();

        var listed = await site.DataSources.ListAllPagesAsync(None);
        var read = await site.DataSources.GetAsync(published.ContentUrl, None);
        var permissions = await site.DataSources.Permissions(published.ContentUrl, None);
        var refreshed = await site.DataSources.RefreshExtractsByNameAsync("Default", "Shipments", ExtractRefreshType.FullRefresh, None);

        Assert.Equal(server.Host.Data.DataSources.Count, listed.Data.Length);
        Assert.Equal(published.Id, read.Data.Luid);
        var grantee = Assert.Single(permissions.Data.Permissions.DataSources.DataSource.Grantees);
        Assert.Equal(group.Name, grantee.Name);
        Assert.Equal(Interfaces.Capability.Read, Assert.Single(grantee.Capabilities).Type);
        Assert.True(refreshed.Success, refreshed.Exception?.ToString());
        Assert.Equal(1, server.Host.Data.DataSources.Single(x => x.Id == published.Id).RefreshCount);
    }

    [Fact]
    public async Task WgServer_lists_views_projects_and_tags_and_sets_a_project_owner()
    {
        using var rest = await server.SignInAsync();
        var handover = (await rest.Projects.CreateAsync(null, "Handover", null, null, None)).Data;
        await rest.Projects.CreateAsync(handover.Id, "Handover 2024", null, null, None);
        var viewer = server.Host.Data.Users.Single(x => x.Name == "viewer");
        var connection = await server.ConnectAsync();
        using var site = (await connection.WgServerApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();

        var views = await site.Views.ListAllPagesAsync(None);
        var projects = await new WgProjectLister(site).ListAllAsync(None);
        var project = await site.Projects.GetAsync("Handover", None);
        var owned = await site.Projects.SetProjectsOwner(project.Data.Id, viewer.WgId, None);
        var tags = await site.Tags.GetListAsync(None);

        Assert.Equal(server.Host.Data.Workbooks.Sum(x => x.Views.Count), views.Data.Length);
        Assert.Equal(server.Host.Data.Projects.Count, projects.Data.Length);
        Assert.Equal(1, project.Data.ChildProjectCount);
        Assert.True(owned.Success, owned.Exception?.ToString());
        Assert.Equal(viewer.Id, server.Host.Data.Projects.Single(x => x.Id == handover.Id).OwnerId);
        Assert.Contains("finance", tags.Data);
    }

    [Fact]
    public async Task WgServer_users_are_listed_and_searched_and_the_lexicon_read()
    {
        var connection = await server.ConnectAsync();
        using var site = (await connection.WgServerApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();

        var users = await site.Users.GetUsersAsync(None, pageSize: 1);
        var found = await site.Users.SearchUsersAndGroupsAsync("view", None);
        var lexicon = await site.Users.Lexicon(None);

        Assert.True(users.Success, users.Exception?.ToString());
        Assert.Equal(server.Host.Data.Users.Select(x => x.Id).Order(), users.Data.Select(x => x.luid).Order());
        Assert.Equal("viewer", Assert.Single(found.Data.Users).Name);
        Assert.Empty(found.Data.Groups);
        Assert.Equal(server.Host.Data.Users.Select(x => x.Name).Order(), lexicon.Data.Users.Select(x => x.Name).Order());
        Assert.Equal("All Users", Assert.Single(lexicon.Data.Groups).Name);
    }

    [Fact]
    public async Task WgServer_workbook_is_read_permitted_and_refreshed()
    {
        using var rest = await server.SignInAsync();
        var workbook = server.Host.Data.Workbooks.First(x => x.Name == "Regional");
        var group = (await rest.Groups.ListAllPagesAsync(None)).Data.Single();
        var grant = new Rest.Serialization.Permissions.GranteeType
        {
            Group = new Rest.Serialization.Permissions.GranteeType.GroupType { Id = group.Id },
            Capabilities = new[] { new Rest.Serialization.Permissions.GranteeType.CapabilityType { Name = "Read", Mode = Interfaces.ModeType.Allow } },
        };
        await rest.Workbooks.AddPermissionsAsync(workbook.Id, new Rest.Interfaces.IGrantee[] { grant }, None);
        var connection = await server.ConnectAsync();
        using var site = (await connection.WgServerApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();

        var read = await site.Workbooks.GetAsync("Regional", None);
        var permissions = await site.Workbooks.Permissions("Regional", None);
        var byUrl = await site.Workbooks.RefreshExtractsByUrlAsync("Regional", ExtractRefreshType.FullRefresh, None);
        var byName = await site.Workbooks.RefreshExtractsByNameAsync("Default", "Regional", ExtractRefreshType.IncrementalRefresh, None);

        Assert.Equal(workbook.Id, read.Data.Luid);
        var grantee = Assert.Single(permissions.Data.Permissions.Views.First().Grantees);
        Assert.Equal(group.Name, grantee.Name);
        Assert.Equal(Interfaces.Capability.Read, Assert.Single(grantee.Capabilities).Type);
        Assert.Equal("Refresh of Regional", byUrl.Data.JobStatus.Title);
        Assert.Equal("Incremental refresh of Regional", byName.Data.JobStatus.Title);
    }

    [Fact]
    public async Task WgServer_published_workbook_and_data_source_are_listed()
    {
        using var rest = await server.SignInAsync();
        var connection = await server.ConnectAsync();
        using var site = (await connection.WgServerApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();
        var project = (await site.Projects.GetAsync("Default", None)).Data;
        var content = new byte[600_000];
        new Random(2).NextBytes(content);
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".twbx");

        var workbook = await site.Workbooks.PublishAsync(new MemoryStream(content), new WorkbookPublishOptions { Name = "Budget", Project = project, Impersonation = new Impersonation(ImpersonationType.User, "viewer") }, None);
        var thumbnailUser = await site.Workbooks.GetThumbnailUserAsync("Budget", None);
        var dataSource = await site.DataSources.PublishAsync(new MemoryStream(new byte[] { 8, 9 }), new DataSourcePublishOptions { Name = "Budget lines", Project = project }, None);
        var refused = await site.DataSources.PublishAsync(new MemoryStream(new byte[] { 1 }), new DataSourcePublishOptions { Name = "Budget lines", Project = project }, None);

        Assert.True(workbook.Success, workbook.Exception?.ToString());
        Assert.Contains((await site.Workbooks.ListAllPagesAsync(None)).Data, x => x.Name == "Budget");
        try
        {
            Assert.True((await rest.Workbooks.DownloadAsync(workbook.Data.Luid!.Value, true, path, null, None)).Success);
            Assert.Equal(content, File.ReadAllBytes(path));
        }
        finally
        {
            File.Delete(path);
        }

        Assert.Equal(@"local\viewer", thumbnailUser.Data.Name);
        Assert.True(dataSource.Success, dataSource.Exception?.ToString());
        Assert.Contains((await site.DataSources.ListAllPagesAsync(None)).Data, x => x.Name == "Budget lines");
        Assert.Equal(System.Net.HttpStatusCode.Conflict, refused.StatusCode);
    }

    [Fact]
    public async Task WgServer_workbook_read_in_pieces_is_published_whole()
    {
        var connection = await server.ConnectAsync();
        using var site = (await connection.WgServerApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, None)).AssertSiteConnection();
        var project = (await site.Projects.GetAsync("Default", None)).Data;
        var content = new byte[600_000];
        new Random(4).NextBytes(content);

        var workbook = await site.Workbooks.PublishAsync(new PieceByPieceStream(content), new WorkbookPublishOptions { Name = "Outlook", Project = project }, None);

        Assert.True(workbook.Success, workbook.Exception?.ToString());
        Assert.Equal(content, server.Host.Data.Workbooks.Single(x => x.Id == workbook.Data.Luid).Content);
    }

    [Fact]
    public async Task WgServer_sign_in_with_a_wrong_password_fails_with_the_server_code()
    {
        var connection = await server.ConnectAsync();

        var result = await connection.WgServerApi.SignInAsync("", ServerData.AdminName, "wrong", None);

        Assert.False(result.Success);
        Assert.Equal("1", Assert.IsType<Interfaces.SeldavexServerException>(result.Exception).Code);
    }

    [Fact]
    public void WgServer_keychain_display_form_masks_federated_passwords()
    {
        var connection = KeychainConnection.TableauServerConnection("https", dbName: "sales");
        connection.AddFederatedConnection(new FederatedKeychainConnection { Class = "postgres", Server = "db.local", Username = "reader", Password = "s3cret" });
        var keychain = new Keychain(connection);

        Assert.DoesNotContain("s3cret", keychain.ToString());
        Assert.DoesNotContain("s3cret", connection.ToString());
        Assert.Contains("s3cret", keychain.BuildKeychainXml(maskSensitiveData: false));
    }
}
