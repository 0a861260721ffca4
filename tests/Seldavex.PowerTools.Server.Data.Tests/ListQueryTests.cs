using System.ComponentModel;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class ListQueryTests
{
    private readonly ServerDatabase _db;

    public ListQueryTests(ServerDatabase db) => _db = db;

    private static TableauSite Site(MasterServiceSession s, int envId, string? name, string contentUrl, int workbooks, bool deleted = false)
    {
        var site = new TableauSite { EnvironmentId = envId, Name = name!, ContentUrl = contentUrl, IsDeleted = deleted };
        s.Context.Add(site);
        for (var i = 0; i < workbooks; i++) s.Context.Add(new TableauWorkbook { Site = site, Name = "wb" + i, ContentUrl = "wb" + i });
        return site;
    }

    [Fact]
    public async Task Sites_are_listed_with_their_counts_sorted_and_paged()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var alpha = Site(s, env.Id, "alpha", "alpha", 2);
        s.Context.Add(new TableauContainer { Site = alpha, Type = TableauContainerType.Project, Name = "p" });
        Site(s, env.Id, "beta", "beta", 1);
        Site(s, env.Id, "gone", "gone", 3, deleted: true);
        await s.SaveChangesAsync(CancellationToken.None);

        var result = (await new TableauSiteRepository(Seed.Args(s), PostgresQueryHelper.Instance).GetSortableSiteListAsync(
            env.Id, null!, 1, 1, CancellationToken.None, new SortByFieldRequest("WorkbookCount", ListSortDirection.Descending))).Results;

        var item = Assert.Single(result.List);
        Assert.Equal(("alpha", 2L, 1L, 0L), (item.SiteName, item.NumberOfWorkbooks, item.NumberOfProjects, item.NumberOfSessions));
        Assert.False(result.IsLastPage);
    }

    [Fact]
    public async Task A_view_whose_url_changes_under_manual_change_tracking_stores_its_new_url_segment()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var view = new TableauView { Name = "v", ContentUrl = "wb0/sheets/old", Workbook = new TableauWorkbook { Site = Site(s, env.Id, "s", "s", 0), Name = "wb0", ContentUrl = "wb0" } };
        s.Context.Add(view);
        await s.SaveChangesAsync(CancellationToken.None);

        using (s.BeginManualChangeTracking())
        {
            view.UpdateWithManualChangeTracking(new DbEntityManualChangeTracker(s.Context), Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance, new TableauView { Name = "v", ContentUrl = "new" }, view.Workbook);
            await s.SaveChangesAsync(CancellationToken.None);
        }

        using var read = _db.NewSession();
        Assert.Equal("new", read.Context.Set<TableauView>().Where(x => x.Id == view.Id).Select(x => x.ContentUrlViewSegment).Single());
    }

    [Fact]
    public async Task Sites_without_a_name_are_shown_and_found_by_content_url_or_as_the_default_site()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        Site(s, env.Id, null, "", 0);
        Site(s, env.Id, null, "Sales", 0);
        await s.SaveChangesAsync(CancellationToken.None);
        var sites = new TableauSiteRepository(Seed.Args(s), PostgresQueryHelper.Instance);

        var all = (await sites.GetSortableSiteListAsync(env.Id, null!, 1, 10, CancellationToken.None, new SortByFieldRequest("site", ListSortDirection.Ascending))).Results;
        var found = (await sites.GetSortableSiteListAsync(env.Id, "sal", 1, 10, CancellationToken.None)).Results;

        Assert.Equal(new[] { "Default", "Sales" }, all.List.Select(x => x.SiteName));
        Assert.Equal("Sales", Assert.Single(found.List).SiteName);
    }

    [Fact]
    public async Task Background_jobs_can_be_sorted_by_creation_time()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var repo = new TableauBackgroundJobRepository(NullLogger.Instance, NoopMetricsLogger.Instance, s.Args, s.Helper, s.Factory);
        var t0 = new DateTime(2024, 1, 2, 3, 0, 0, DateTimeKind.Utc);
        await repo.UpsertDetachedAsync(new[] { ("early", 0, 2), ("late", 1, 1) }.Select(x => new TableauBackgroundJobUpsertStub(envId, Guid.NewGuid())
        {
            Name = x.Item1, Type = (int)TableauBackgroundJobType.ExtractRefresh, Status = (int)TableauBackgroundJobStatus.Finished,
            CreatedAt = t0.AddMinutes(x.Item2), StartTimestampUtc = t0.AddMinutes(10 - x.Item3),
        }).ToList(), default);

        var page = await repo.GetByTimeRangeAsync(new BackgroundJobListQuery.SearchOptions { EnvironmentId = envId, TimeWindow = new DateRange(t0, t0.AddHours(1)) },
            1, 10, new SortByFieldRequest("CreatedAt", ListSortDirection.Ascending), default);

        Assert.Equal(new[] { "early", "late" }, page.List.Select(x => x.Name));
    }

    [Fact]
    public async Task The_requests_of_a_session_are_paged()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var sessionId = await s.NewSessionAsync(envId, "paged");
        var requests = new GatewayRequestRepository(s.Args, s.Helper, s.Factory, new UrlAsRequestType(), null);
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        await requests.UpsertDetachedAsync(Enumerable.Range(0, 3).Select(i => new GatewayRequestUpsertStub(envId, "r" + i) { StartTimestampUtc = t0.AddSeconds(i), VizQLSessionId = sessionId, Url = "/r" + i }).ToArray(), default);

        var page = (await requests.GetRequestInfoByVizQLSessionAsync(sessionId, null, 2, 2, default)).Results;

        Assert.Equal("/r2", Assert.Single(page.List).Url);
        Assert.True(page.IsLastPage);
    }

    [Fact]
    public async Task The_sessions_of_a_view_show_the_type_of_its_workbooks_container()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var site = new TableauSite { EnvironmentId = envId, Name = "site", ContentUrl = "site" };
        // Added first, so the project's id is not its type's number.
        s.Session.Context.Add(new TableauContainer { Site = site, Type = TableauContainerType.PersonalSpace, Name = "me" });
        var view = new TableauView { Name = "v", ContentUrlViewSegment = "v", Workbook = new TableauWorkbook { Name = "w", ContentUrl = "w", Site = site, Container = new TableauContainer { Site = site, Type = TableauContainerType.Project, Name = "p" } } };
        s.Session.Context.Add(view);
        await s.Session.SaveChangesAsync(default);
        var vizql = new VizQLSessionRepository(s.Args, s.Helper, s.Factory, NoopMetricsLogger.Instance, Clock.Default);
        var session = Assert.Single(await vizql.UpsertAndGetStubIdAsync(new[] { new VizQLSessionRepository.VizqlSessionUpsertStub(envId, "S-VIEW", VizQLSessionType.ViewServer, view.Id) }, default));
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        await new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null).UpsertDetachedAsync(new[]
        {
            new GatewayRequestUpsertStub(envId, "v-req") { StartTimestampUtc = t0, EndTimestampUtc = t0.AddSeconds(1), VizQLSessionId = session.Id, TableauViewId = view.Id },
        }, default);
        await new GatewayRequestSessionLevelJournalRepository(s.Args, s.Helper, NoopMetricsLogger.Instance).AggregateAndDeleteProcessedEntriesAsync(TimeSpan.FromMinutes(1), default);

        var sessions = await vizql.GetForViewListAsync(1, 10,
            new VizQLSessionListForViewQuery.SearchOptions { EnvironmentId = envId, ViewId = view.Id, DurationRange = new TimeSpanRange(TimeSpan.MinValue, TimeSpan.MaxValue), TimeWindow = new DateRange(t0.AddDays(-1), t0.AddDays(1)) }, default, default);

        var container = ((ListQueryTableauWorkbook)Assert.Single(sessions.List).TableauView.Workbook).Container;
        Assert.Equal((view.Workbook.ContainerId, TableauContainerType.Project), (container.Id, container.Type));
    }

    [Fact]
    public async Task The_views_of_a_session_are_sorted_before_they_are_paged()
    {
        using var s = new SqlSession(_db);
        var envId = s.NewEnvironment();
        var workbook = new TableauWorkbook { Name = "w", ContentUrl = "w", Site = new TableauSite { EnvironmentId = envId, Name = "site", ContentUrl = "site" } };
        var views = new[] { "a", "b", "c" }.Select(name => new TableauView { Name = name, ContentUrlViewSegment = name, Workbook = workbook }).ToArray();
        s.Session.Context.AddRange(views);
        await s.Session.SaveChangesAsync(default);
        var sessionId = await s.NewSessionAsync(envId, "by-view");
        var t0 = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        await new GatewayRequestRepository(s.Args, s.Helper, s.Factory, null, null).UpsertDetachedAsync(new[] { 0, 1, 1, 1, 2, 2 }.Select((v, i) =>
            new GatewayRequestUpsertStub(envId, "req" + i) { StartTimestampUtc = t0, EndTimestampUtc = t0.AddSeconds(1), VizQLSessionId = sessionId, TableauViewId = views[v].Id }).ToArray(), default);
        var vizql = new VizQLSessionRepository(s.Args, s.Helper, s.Factory, NoopMetricsLogger.Instance, Clock.Default);

        var names = new List<string>();
        for (var page = 1; page <= 3; page++)
            names.Add(Assert.Single((await vizql.GetRequestStatsGroupedByTableauViewAsync(sessionId, page, 1, new SortByFieldRequest("requestCount", ListSortDirection.Descending), default)).Results.List).TableauView.Name);

        Assert.Equal(new[] { "b", "c", "a" }, names);
    }

    private sealed class UrlAsRequestType : IVizQLRequestTypeParser
    {
        public string ParseRequestType(string url, out VizQLRequestType requestType)
        {
            requestType = default;
            return url;
        }
    }
}
