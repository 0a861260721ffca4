using MonitoredServer;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Licensing;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using static Seldavex.PowerTools.Server.Rest.Serialization.Schedules;

namespace Seldavex.PowerTools.Server.Tests;

[Collection("server")]
public class SiteContentTests(ServerFixture server)
{
    private static readonly CancellationToken None = CancellationToken.None;

    [Fact]
    public async Task Data_sources_are_listed_downloaded_published_and_refreshed()
    {
        using var site = await server.SignInAsync();
        var listed = await site.DataSources.ListAllPagesAsync(None);
        var orders = listed.Data.Single(x => x.Name == "Orders");
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tds");
        try
        {
            Assert.True((await site.DataSources.DownloadAsync(orders.Id, path, null, None)).Success);
            Assert.Equal(server.Host.Data.DataSources.Single(x => x.Id == orders.Id).Content, File.ReadAllBytes(path));
        }
        finally
        {
            File.Delete(path);
        }

        var published = await site.DataSources.PublishAsync(new MemoryStream(new byte[] { 1, 2, 3 }), new DataSourcePublishOptions { Name = "Returns", ProjectId = orders.Project.Id }, None);
        var refreshed = await site.DataSources.RefreshExtractsAsync(orders.Id, None);

        Assert.True(published.Success, published.Exception?.ToString());
        Assert.Contains((await site.DataSources.ListAllPagesAsync(None)).Data, x => x.Name == "Returns");
        Assert.True(refreshed.Success, refreshed.Exception?.ToString());
        Assert.Equal(1, server.Host.Data.DataSources.Single(x => x.Id == orders.Id).RefreshCount);
    }

    [Fact]
    public async Task A_data_source_connection_is_updated_tagged_permitted_and_given_a_new_owner()
    {
        using var site = await server.SignInAsync();
        var orders = server.Host.Data.DataSources.Single(x => x.Name == "Orders");
        var viewer = server.Host.Data.Users.Single(x => x.Name == "viewer");
        var group = (await site.Groups.ListAllPagesAsync(None)).Data.Single();
        var grant = new Rest.Serialization.Permissions.GranteeType
        {
            Group = new Rest.Serialization.Permissions.GranteeType.GroupType { Id = group.Id },
            Capabilities = new[] { new Rest.Serialization.Permissions.GranteeType.CapabilityType { Name = "Connect", Mode = ModeType.Allow } },
        };

        var connection = Assert.Single((await site.DataSources.GetConnectionsAsync(orders.Id, None)).Data);
        var updated = await site.DataSources.UpdateConnectionAsync(orders.Id, connection.Id, new ConnectionOptions { ServerAddress = "db.local", ServerPort = "5433" }, None);
        var tags = await site.DataSources.AddTagsAsync(orders.Id, new[] { "sales", "audited" }, None);
        var untagged = await site.DataSources.DeleteTagAsync(orders.Id, "sales", None);
        var added = await site.DataSources.AddPermissionsAsync(orders.Id, new IGrantee[] { grant }, None);
        var permissions = await site.DataSources.GetPermissionsAsync(orders.Id, None);
        var owned = await site.DataSources.UpdateAsync(orders.Id, new DataSourceUpdateOptions { NewOwnerId = viewer.Id }, None);

        Assert.Equal("db.local", updated.Data.ServerAddress);
        Assert.Equal("5433", Assert.Single((await site.DataSources.GetConnectionsAsync(orders.Id, None)).Data).ServerPort);
        Assert.Equal(2, tags.Data.Length);
        Assert.True(untagged.Success, untagged.Exception?.ToString());
        Assert.Equal(new[] { "audited" }, (await site.DataSources.GetAsync(orders.Id, None)).Data.Tags);
        Assert.True(added.Success, added.Exception?.ToString());
        Assert.Equal(group.Id, Assert.Single(permissions.Data.Grantees).UserOrGroupId);
        Assert.Equal(viewer.Id, owned.Data.OwnerId);
    }

    [Fact]
    public async Task A_project_permission_is_deleted_a_workbook_connection_updated_and_a_data_source_deleted()
    {
        using var site = await server.SignInAsync();
        var project = (await site.Projects.CreateAsync(null, "Revoked", null, null, None)).Data;
        var group = (await site.Groups.ListAllPagesAsync(None)).Data.Single();
        var grant = new Rest.Serialization.Permissions.GranteeType
        {
            Group = new Rest.Serialization.Permissions.GranteeType.GroupType { Id = group.Id },
            Capabilities = new[] { new Rest.Serialization.Permissions.GranteeType.CapabilityType { Name = "Read", Mode = ModeType.Allow } },
        };
        await site.Projects.AddPermissionsAsync(project.Id, new IGrantee[] { grant }, None);
        var workbook = server.Host.Data.Workbooks.First(x => x.Name == "Forecast");
        var dataSource = (await site.DataSources.PublishAsync(new MemoryStream(new byte[] { 7 }), new DataSourcePublishOptions { Name = "Scratch", ProjectId = project.Id }, None)).Data;

        var revoked = await site.Projects.DeletePermissionsAsync(project.Id, new IGrantee[] { grant }, None);
        var updated = await site.Workbooks.UpdateConnectionAsync(workbook.Id, workbook.Connections.Single().Id, new ConnectionOptions { ServerAddress = "warehouse.local" }, None);
        var deleted = await site.DataSources.DeleteAsync(dataSource.Id, None);

        Assert.True(revoked.Success, revoked.Exception?.ToString());
        Assert.Empty((await site.Projects.GetPermissionsAsync(project.Id, None)).Data.Grantees);
        Assert.Equal("warehouse.local", updated.Data.ServerAddress);
        Assert.True(deleted.Success, deleted.Exception?.ToString());
        Assert.DoesNotContain((await site.DataSources.ListAllPagesAsync(None)).Data, x => x.Id == dataSource.Id);
    }

    [Fact]
    public async Task Projects_are_created_listed_permitted_and_deleted()
    {
        using var site = await server.SignInAsync();

        var created = await site.Projects.CreateAsync(null, "Archive", "Old content", null, None);
        var group = (await site.Groups.ListAllPagesAsync(None)).Data.Single();
        var grant = new Rest.Serialization.Permissions.GranteeType
        {
            Group = new Rest.Serialization.Permissions.GranteeType.GroupType { Id = group.Id },
            Capabilities = new[] { new Rest.Serialization.Permissions.GranteeType.CapabilityType { Name = "Write", Mode = ModeType.Deny } },
        };
        var added = await site.Projects.AddPermissionsAsync(created.Data.Id, new IGrantee[] { grant }, None);
        var permissions = await site.Projects.GetPermissionsAsync(created.Data.Id, None);
        var listed = await site.Projects.ListAllPagesAsync(None);
        var deleted = await site.Projects.DeleteAsync(created.Data.Id, None);

        Assert.True(created.Success, created.Exception?.ToString());
        Assert.True(added.Success, added.Exception?.ToString());
        Assert.Equal(group.Id, Assert.Single(permissions.Data.Grantees).UserOrGroupId);
        Assert.Contains(listed.Data, x => x.Name == "Archive");
        Assert.True(deleted.Success);
        Assert.DoesNotContain((await site.Projects.ListAllPagesAsync(None)).Data, x => x.Name == "Archive");
    }

    [Fact]
    public async Task A_project_s_default_workbook_permissions_are_added_read_and_deleted()
    {
        using var site = await server.SignInAsync();
        var project = (await site.Projects.CreateAsync(null, "Templates", null, null, None)).Data;
        var group = (await site.Groups.ListAllPagesAsync(None)).Data.Single();
        var grant = new Rest.Serialization.Permissions.GranteeType
        {
            Group = new Rest.Serialization.Permissions.GranteeType.GroupType { Id = group.Id },
            Capabilities = new[] { new Rest.Serialization.Permissions.GranteeType.CapabilityType { Name = "Read", Mode = ModeType.Allow } },
        };

        var added = await site.Projects.AddWorkbookPermissionsAsync(project.Id, new IGrantee[] { grant }, None);
        var read = await site.Projects.GetWorkbookPermissionsAsync(project.Id, None);
        var deleted = await site.Projects.DeleteWorkbookPermissionsAsync(project.Id, new IGrantee[] { grant }, None);

        Assert.True(added.Success, added.Exception?.ToString());
        Assert.Equal(group.Id, Assert.Single(read.Data.Grantees).UserOrGroupId);
        Assert.True(deleted.Success, deleted.Exception?.ToString());
        Assert.Empty((await site.Projects.GetWorkbookPermissionsAsync(project.Id, None)).Data.Grantees);
    }

    [Fact]
    public async Task Users_are_created_listed_updated_and_deleted_and_groups_listed()
    {
        using var site = await server.SignInAsync();

        var created = await site.Users.CreateAsync("analyst", SiteRole.Explorer, None);
        var updated = await site.Users.UpdateAsync(created.Data.Id, new UserUpdateOptions { FullName = "An Analyst", SiteRole = SiteRole.Creator }, None);
        var listed = await site.Users.ListAllPagesAsync(None);
        var groups = await site.Groups.ListAllPagesAsync(None);
        var deleted = await site.Users.DeleteAsync(created.Data.Id, None);

        Assert.True(created.Success, created.Exception?.ToString());
        Assert.Equal(SiteRole.Creator, updated.Data.SiteRole);
        Assert.Equal(SiteRole.Creator, listed.Data.Single(x => x.Name == "analyst").SiteRole);
        Assert.Equal("All Users", Assert.Single(groups.Data).Name);
        Assert.True(deleted.Success);
        Assert.DoesNotContain(server.Host.Data.Users, x => x.Name == "analyst");
    }

    [Fact]
    public async Task A_schedule_is_created_listed_and_given_a_workbook_whose_refresh_is_listed()
    {
        using var site = await server.SignInAsync();
        var schedule = new ScheduleType
        {
            Name = "Hourly refresh", Priority = 40, Type = ScheduleTypes.Extract, Frequency = ScheduleFrequencies.Hourly,
            ExecutionOrder = ScheduleExecutionOrders.Serial, FrequencyDetails = new FrequencyDetailsType { Start = TimeSpan.FromHours(1) },
        };
        var workbook = server.Host.Data.Workbooks.First();

        var created = await site.Schedules.CreateAsync(schedule, None);
        var listed = await site.Schedules.ListAllPagesAsync(None);
        var added = await site.Schedules.AddWorkbookToScheduleAsync(created.Data.Id, workbook.Id, None);
        var refreshes = await site.Schedules.ListAllExtractRefreshPagesAsync(created.Data.Id, None);

        Assert.True(created.Success, created.Exception?.ToString());
        Assert.Contains(listed.Data, x => x.Name == "Hourly refresh" && x.Frequency == ScheduleFrequencies.Hourly);
        Assert.True(added.Success, added.Exception?.ToString());
        Assert.Equal(added.Data.Id, Assert.Single(refreshes.Data).Id);
    }

    [Fact]
    public async Task A_schedule_is_read_and_deleted()
    {
        using var site = await server.SignInAsync();
        var schedule = new ScheduleType
        {
            Name = "Morning refresh", Priority = 20, Type = ScheduleTypes.Extract, Frequency = ScheduleFrequencies.Hourly,
            ExecutionOrder = ScheduleExecutionOrders.Parallel, FrequencyDetails = new FrequencyDetailsType { Start = TimeSpan.FromHours(6) },
        };
        var created = (await site.Schedules.CreateAsync(schedule, None)).Data;

        var read = await site.Schedules.GetAsync(created.Id, None);
        var deleted = await site.Schedules.DeleteAsync(created.Id, None);

        Assert.True(read.Success, read.Exception?.ToString());
        Assert.Equal(("Morning refresh", 20), (read.Data.Name, read.Data.Priority));
        Assert.True(deleted.Success, deleted.Exception?.ToString());
        Assert.DoesNotContain((await site.Schedules.ListAllPagesAsync(None)).Data, x => x.Id == created.Id);
    }

    [Fact]
    public async Task A_subscription_is_created_listed_and_read()
    {
        using var site = await server.SignInAsync();
        var options = new SubscriptionCreateOptions
        {
            Subject = "Daily sales", ContentType = "Workbook", ContentId = server.Host.Data.Workbooks.First().Id,
            ScheduleId = server.Host.Data.Schedules.First().Id, UserId = site.CurrentUser.Id,
        };

        var created = await site.Subscriptions.CreateAsync(options, None);
        var listed = await site.Subscriptions.ListPageForSiteAsync(None);
        var read = await site.Subscriptions.GetAsync(created.Data.Id, None);

        Assert.True(created.Success, created.Exception?.ToString());
        Assert.Contains(listed.Data, x => x.Id == created.Data.Id && x.Subject == "Daily sales");
        Assert.Equal("Daily sales", read.Data.Subject);
    }

    [Fact]
    public async Task Content_migration_is_started()
    {
        using var site = await server.SignInAsync();

        var result = await site.ContentMigration.InitiateContentMigrationAsync("", "target", "http://localhost", Guid.NewGuid().ToString(), "session", Array.Empty<Rest.Serialization.ContentMigration.ContentManifestEntries>(), None);

        Assert.True(result.Success, result.Exception?.ToString());
        Assert.Contains("target", server.Host.Data.Migrations.Last());
    }

    [Fact]
    public async Task The_licence_is_refused()
    {
        using var site = await server.SignInAsync();
        var product = new PowerToolsProductInfo(PowerToolsProduct.Server, "2023.1.0", new DateTime(2023, 3, 1, 0, 0, 0, DateTimeKind.Utc), LicenseState.LicensedServerMonitoring);

        var license = await site.Licensing.GetPowerToolLicenseAsync(product, None);

        Assert.True(license.Success, license.Exception?.ToString());
        Assert.Equal(LicenseState.Unlicensed, license.Data.LicenseState);
    }
}
