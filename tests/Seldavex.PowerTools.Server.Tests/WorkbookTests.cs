using System.ComponentModel;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Tests;

[Collection("server")]
public class WorkbookTests(ServerFixture server)
{
    private static readonly CancellationToken None = CancellationToken.None;

    [Fact]
    public async Task Workbooks_are_listed_a_page_at_a_time_sorted_and_filtered()
    {
        using var site = await server.SignInAsync();

        var page = await site.Workbooks.ListPageForSiteAsync(None, new WorkbooksSorter().ByCreatedAt(ListSortDirection.Descending), null, new PagingOptions { PageSize = 2, PageNumber = 2 });
        var filtered = await site.Workbooks.ListPageForSiteAsync(None, null, new WorkbooksFilter().ByName("Regional"));

        Assert.True(page.Success, page.Exception?.ToString());
        var expected = server.Host.Data.Workbooks.OrderByDescending(x => x.CreatedAt).Skip(2).Take(2).Select(x => x.Name);
        Assert.Equal(expected, page.Data.Select(x => x.Name));
        Assert.Equal(2, page.PageNumber);
        Assert.True(page.TotalAvailable >= 5);
        Assert.Equal("Regional", Assert.Single(filtered.Data).Name);
    }

    [Fact]
    public async Task Pager_reads_every_page()
    {
        using var site = await server.SignInAsync();

        var all = await Pager.GetAllAsync<IWorkbook>(2, (cancel, paging) => site.Workbooks.ListPageForSiteAsync(cancel, null, null, paging), None);

        Assert.True(all.Success, all.Exception?.ToString());
        Assert.Equal(server.Host.Data.Workbooks.Count, all.Data.Length);
        Assert.Equal(all.Data.Length, all.Data.Select(x => x.Id).Distinct().Count());
    }

    [Fact]
    public async Task A_workbook_is_read_with_views_and_connections_updated_tagged_permitted_and_deleted()
    {
        using var site = await server.SignInAsync();
        var workbook = (await site.Workbooks.ListAllPagesForSiteAsync(None, null, new WorkbooksFilter().ByName("Inventory"))).Data.Single();
        var views = await site.Workbooks.GetViewsForWorkbookAsync(workbook.Id, null, None);
        var connections = await site.Workbooks.GetConnectionsAsync(workbook.Id, None);

        var updated = await site.Workbooks.UpdateAsync(workbook.Id, new WorkbookUpdateOptions { ShowTabs = true }, None);
        var tags = await site.Workbooks.AddTagsAsync(workbook.Id, new[] { "audited" }, None);
        var grantee = (await site.Groups.ListAllPagesAsync(None)).Data.Single();
        var grant = new Rest.Serialization.Permissions.GranteeType
        {
            Group = new Rest.Serialization.Permissions.GranteeType.GroupType { Id = grantee.Id },
            Capabilities = new[] { new Rest.Serialization.Permissions.GranteeType.CapabilityType { Name = "Read", Mode = ModeType.Allow } },
        };
        var added = await site.Workbooks.AddPermissionsAsync(workbook.Id, new IGrantee[] { grant }, None);
        var permissions = await site.Workbooks.GetPermissionsAsync(workbook.Id, None);
        var deleted = await site.Workbooks.DeleteAsync(workbook.Id, None);

        Assert.Equal(2, views.Data.Length);
        Assert.Equal("localhost", Assert.Single(connections.Data).ServerAddress);
        Assert.True(updated.Success, updated.Exception?.ToString());
        Assert.True(tags.Success, tags.Exception?.ToString());
        Assert.Contains(tags.Data, x => x.Label == "audited");
        Assert.True(added.Success, added.Exception?.ToString());
        Assert.Single(permissions.Data.Grantees);
        Assert.True(deleted.Success);
        Assert.False((await site.Workbooks.GetAsync(workbook.Id, None)).Success);
    }

    [Fact]
    public async Task A_workbook_is_downloaded_to_a_file()
    {
        using var site = await server.SignInAsync();
        var workbook = server.Host.Data.Workbooks.First(x => x.Name == "Sales");
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".twb");

        try
        {
            var result = await site.Workbooks.DownloadAsync(workbook.Id, true, path, null, None);

            Assert.True(result.Success, result.Exception?.ToString());
            Assert.Equal(workbook.Content, File.ReadAllBytes(path));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public async Task A_published_workbook_is_listed()
    {
        using var site = await server.SignInAsync();
        var project = (await site.Projects.ListAllPagesAsync(None)).Data.First(x => x.Name == "Default");
        var content = new byte[700_000];
        new Random(1).NextBytes(content);

        var published = await site.Workbooks.PublishAsync(new MemoryStream(content), new WorkbookPublishOptions { Name = "Quarterly", ProjectId = project.Id }, None);

        Assert.True(published.Success, published.Exception?.ToString());
        Assert.Contains((await site.Workbooks.ListAllPagesForSiteAsync(None)).Data, x => x.Id == published.Data.Id && x.Name == "Quarterly");
        Assert.Equal(content, server.Host.Data.Workbooks.Single(x => x.Id == published.Data.Id).Content);
    }

    [Fact]
    public async Task A_workbook_read_in_pieces_is_published_whole()
    {
        using var site = await server.SignInAsync();
        var project = (await site.Projects.ListAllPagesAsync(None)).Data.First(x => x.Name == "Default");
        var content = new byte[700_000];
        new Random(3).NextBytes(content);

        var published = await site.Workbooks.PublishAsync(new PieceByPieceStream(content), new WorkbookPublishOptions { Name = "Monthly", ProjectId = project.Id }, None);

        Assert.True(published.Success, published.Exception?.ToString());
        Assert.Equal(content, server.Host.Data.Workbooks.Single(x => x.Id == published.Data.Id).Content);
    }

    [Fact]
    public async Task A_refused_publish_reports_the_server_s_refusal()
    {
        using var site = await server.SignInAsync();
        var project = (await site.Projects.ListAllPagesAsync(None)).Data.First(x => x.Name == "Default");

        var refused = await site.Workbooks.PublishAsync(new MemoryStream(new byte[] { 1 }), new WorkbookPublishOptions { Name = "Sales", ProjectId = project.Id }, None);

        Assert.Equal(System.Net.HttpStatusCode.Conflict, refused.StatusCode);
        Assert.Equal("409004", Assert.IsType<SeldavexServerException>(refused.Exception).Code);
    }

    [Fact]
    public async Task Views_are_listed_with_a_preview_image()
    {
        using var site = await server.SignInAsync();

        var views = await site.Views.ListAllPagesForSiteAsync(None);
        var view = views.Data.First();
        var image = await site.Workbooks.GetViewImageAsync(view.WorkbookId, view.Id, None);

        Assert.True(views.Success, views.Exception?.ToString());
        Assert.True(views.Data.Length >= 8);
        Assert.True(image.Success, image.Exception?.ToString());
        Assert.EndsWith(view.Name, System.Text.Encoding.UTF8.GetString(image.Data));
    }
}

/// <summary>
/// A stream that hands out at most 100,000 bytes a read, as network streams do.
/// </summary>
internal sealed class PieceByPieceStream(byte[] content) : MemoryStream(content)
{
    private const int Piece = 100_000;

    public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, Piece));

    public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) =>
        base.ReadAsync(buffer, offset, Math.Min(count, Piece), cancellationToken);
}
