using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Stubs.Repository;
using Seldavex.PowerTools.Versioning;
using static Seldavex.PowerTools.Stubs.Repository.RepositoryDatabase;

namespace Seldavex.PowerTools.Repository.Tests;

/// <summary>The repository reads (sites, projects, content, users, jobs, tasks, schedules) and the connection test, through the manager, against a 2023.1 repository.</summary>
public class RepositoryJobTests : IClassFixture<Repository2023p1>
{
    private readonly Repository2023p1 _db;

    public RepositoryJobTests(Repository2023p1 db) => _db = db;

    [Fact]
    public async Task ListsSites()
    {
        var sites = await _db.Get<ISiteRepository>().GetTableauSitesAsync();

        var site = sites.Single(s => s.TableauSiteId == 1);
        Assert.Equal(("Default", "", (Guid?)SiteLuid), (site.Name, site.ContentUrl, site.TableauSiteLuid));
        Assert.Equal(2, sites.Count);
    }

    [Fact]
    public async Task ListsProjectsOfASiteWithTheirParents()
    {
        var projects = await _db.Get<IProjectRepository>().GetTableauProjectsBySiteAsync("");

        var finance = Assert.Single(projects, p => p.Name == "Finance");
        Assert.Equal(ProjectLuid, finance.ParentContainer.TableauContainerLuid);
        Assert.Empty(await _db.Get<IProjectRepository>().GetTableauProjectsBySiteAsync("sales"));
    }

    [Fact]
    public async Task ListsDataSourcesWithTheirContainers()
    {
        var dataSources = await _db.Get<IDatasourceRepository>().GetTableauDataSourcesWithContainersBySiteAsync("", await _db.ContainerCacheAsync(), default);

        // From 2023.1 the project comes from projects_contents, not the data source's own column.
        Assert.Equal("Default", dataSources.Single(d => d.TableauDataSourceLuid == DataSourceLuid).Container.Name);
        var personal = dataSources.Single(d => d.TableauDataSourceLuid == PersonalDataSourceLuid);
        Assert.Equal((TableauContainerType.PersonalSpace, "alice", "excel-direct"), (personal.Container.Type, personal.OwnerUsername, personal.DataSourceTypeValue));
    }

    [Fact]
    public async Task ListsWorkbooksWithViewsAndContainers()
    {
        var workbooks = await _db.Get<IWorkbookRepository>().GetTableauWorkbooksAndViewsWithContainersBySiteAsync("", await _db.ContainerCacheAsync(), default);

        var workbook = Assert.Single(workbooks);
        Assert.Equal(("Revenue", "Finance"), (workbook.Name, workbook.Container.Name));
        Assert.Equal(new[] { "By Month", "By Region" }, workbook.Views.Select(v => v.Name).OrderBy(n => n));
    }

    [Fact]
    public async Task MapsUserLuidsToUsernames()
    {
        var usernames = await _db.Get<IUserRepository>().GetUsernamesByLuidAsync(default);

        Assert.Equal(new TableauUsername("alice", "local"), usernames[UserLuid]);
    }

    [Fact]
    public async Task FindsPersonalSpacesByContent()
    {
        var usernames = await _db.Get<IUserRepository>().GetUsernamesByLuidAsync(default);
        var spaces = await _db.Get<IContainerContentRepository>().GetPersonalSpacesByContentLuidForSiteAsync(SiteLuid, usernames, default);

        var space = spaces[PersonalDataSourceLuid];
        Assert.Equal((SpaceLuid, "alice"), (space.TableauContainerLuid, space.OwnerUsername));
        Assert.EndsWith("Personal Space", space.Name);
        Assert.Empty(await _db.Get<IContainerContentRepository>().GetPersonalSpacesByContentLuidForSiteAsync(Guid.NewGuid(), usernames, default));
    }

    [Fact]
    public async Task ListsDomains()
    {
        var domains = await _db.Get<IDomainRepository>().GetAllAsync();

        Assert.Equal(new[] { "local" }, domains.Select(d => d.Domain));
    }

    [Fact]
    public async Task MapsBackgroundJobIdsToLuids()
    {
        var items = new List<TableauJobIdToLuidMapItem> { new(10, At.AddHours(1)), new(99, At) };

        await _db.Get<IBackgroundJobRepository>().LoadJobLuidMapAsync(items, default);

        Assert.Equal(new Guid?[] { JobLuid, null }, items.Select(i => i.TableauJobLuid));
    }

    [Fact]
    public async Task MapsTaskIdsToLuidsOnlyForTasksCreatedBeforeTheHint()
    {
        var items = new List<TableauTaskIdToLuidMapItem> { new(1, DateTime.SpecifyKind(At.AddHours(1), DateTimeKind.Utc)), new(1, DateTime.SpecifyKind(At.AddHours(-1), DateTimeKind.Utc)) };

        await _db.Get<ITaskRepository>().LoadTaskLuidMapAsync(items, default);

        Assert.Equal(new Guid?[] { TaskLuid, null }, items.Select(i => i.TableauTaskLuid));
    }

    [Fact]
    public async Task ReadsExtractRefreshTasksWithHistory()
    {
        var repo = (TaskRepository<Tableau_2023_1.Task, Tableau_2023_1.BackgroundJob, Tableau_2023_1.Datasource, Tableau_2023_1.Domain, Tableau_2023_1.Extract, Tableau_2023_1.HistSchedule, Tableau_2023_1.Project, Tableau_2023_1.Schedule, Tableau_2023_1.Site, Tableau_2023_1.SystemUser, Tableau_2023_1.User, Tableau_2023_1.View, Tableau_2023_1.Workbook>)_db.Get<ITaskRepository>();

        var task = Assert.Single(await repo.GetAllExtractRefreshTasksWithHistoryAsync(default));

        Assert.Equal((TaskLuid, ScheduleLuid, WorkbookLuid), (task.Luid, task.ScheduleLuid, task.Workbook.Luid));
        Assert.Equal(new[] { TableauTaskState.Active, TableauTaskState.Suspended }, task.History.Select(h => h.State));
        Assert.All(task.ToTableauTaskHistoryUpsertRecords(7), r => Assert.Equal((7, TaskLuid), (r.EnvironmentId, r.TableauTaskLuid)));
        Assert.Null(await repo.GetExtractRefreshTaskWithHistoryByIdAsync(42, default));
    }

    [Fact]
    public async Task ReadsSchedulesWithHistory()
    {
        var schedules = _db.Get<IScheduleRepository>();

        var schedule = Assert.Single(await schedules.GetAllSchedulesWithHistoryAsync(default));

        Assert.Equal((ScheduleLuid, false), (schedule.Luid, schedule.IsDeleted));
        Assert.Equal(new[] { "Nightly", "Hourly" }, schedule.History.Select(h => h.Name));
        Assert.Null(await schedules.GetScheduleWithHistoryByIdAsync(42, default));
    }

    [Fact]
    public void TestsTheConnection()
    {
        var verifier = new ConnectionVerifier();
        Assert.True(verifier.CanConnectToRepository(_db.Environment, _db.DataProtection, NullLogger.Instance).Success);

        var wrong = new ServerEnvironment { RepoServer = RepositoryDatabase.Server, RepoPort = 5432, RepoDatabase = _db.Environment.RepoDatabase, RepoUsername = "postgres", CurrentTableauVersion = _db.Environment.CurrentTableauVersion };
        wrong.SetRepoPassword(_db.DataProtection, "not-the-password");
        var result = verifier.CanConnectToRepository(wrong, _db.DataProtection, NullLogger.Instance);
        Assert.False(result.Success);
        Assert.NotNull(result.Error);
    }

    [Fact]
    public void RefusesTheBaseRepositoryInterface()
    {
        Assert.Throws<ArgumentException>(() => _db.Manager.Get(typeof(ITableauRepository), _db.Environment, _db.DataProtection));
    }
}

/// <summary>The manager builds the model of the environment's version.</summary>
public class RepositoryVersionTests : IClassFixture<Repository2021p4>
{
    private readonly Repository2021p4 _db;

    public RepositoryVersionTests(Repository2021p4 db) => _db = db;

    [Fact]
    public async Task UsesTheModelOfTheEnvironmentsVersion()
    {
        var repo = _db.Get<IDatasourceRepository>();
        var dataSource = (await repo.GetTableauDataSourcesWithContainersBySiteAsync("", await _db.ContainerCacheAsync(), default)).Single(d => d.TableauDataSourceLuid == DataSourceLuid);

        Assert.IsType<Tableau_2021_4.DatasourceRepository>(repo);
        // Before 2023.1 the data source's own project column places it.
        Assert.Equal("Finance", dataSource.Container.Name);
    }
}

/// <summary>A workbook whose views are all gone, on a repository of its own.</summary>
public class WorkbookWithoutViewsTests : IClassFixture<Repository2023p1>
{
    private readonly Repository2023p1 _db;

    public WorkbookWithoutViewsTests(Repository2023p1 db) => _db = db;

    [Fact]
    public async Task ListsAWorkbookThatHasNoViews()
    {
        using (var conn = new NpgsqlConnection($"Host={RepositoryDatabase.Server};Username=postgres;Password={RepositoryDatabase.Password};Database={_db.Environment.RepoDatabase}"))
        {
            conn.Open();
            using var cmd = new NpgsqlCommand("DELETE FROM views", conn);
            cmd.ExecuteNonQuery();
        }

        var workbooks = await _db.Get<IWorkbookRepository>().GetTableauWorkbooksAndViewsWithContainersBySiteAsync("", await _db.ContainerCacheAsync(), default);

        var workbook = Assert.Single(workbooks);
        Assert.Equal("Revenue", workbook.Name);
        Assert.Empty(workbook.Views);
    }
}

/// <summary>The 2021.2 model written through, as a context that tracks what it loads.</summary>
public class WorkbookModifierTests : IClassFixture<Repository2021p2>
{
    private readonly Repository2021p2 _db;

    public WorkbookModifierTests(Repository2021p2 db) => _db = db;

    [Fact]
    public void DeletingAUserClearsTheModifierOfTheTrackedWorkbooksTheyLastModified()
    {
        var options = new DbContextOptionsBuilder().UseNpgsql($"Host={RepositoryDatabase.Server};Username=postgres;Password={RepositoryDatabase.Password};Database={_db.Environment.RepoDatabase}").Options;
        using (var context = new Tableau_2021_2.TableauDbContext(options))
        {
            var editor = new Tableau_2021_2.User { Id = 2, SiteId = 1, SystemUserId = 1, Luid = Guid.NewGuid(), Nonce = "" };
            context.Add(editor);
            context.Set<Tableau_2021_2.Workbook>().Single().ModifiedByUser = editor;
            context.SaveChanges();

            context.Remove(editor);
            context.SaveChanges();
        }

        using (var context = new Tableau_2021_2.TableauDbContext(options))
        {
            var workbook = Assert.Single(context.Set<Tableau_2021_2.Workbook>());
            Assert.Equal(("Revenue", (int?)null), (workbook.Name, (int?)workbook.ModifiedByUserId));
        }
    }
}

public sealed class Repository2023p1 : RepositoryDatabase
{
    public Repository2023p1() : base(TableauProductVersion.v2023p1, "Tableau_2023_1") { }
}

public sealed class Repository2021p4 : RepositoryDatabase
{
    public Repository2021p4() : base(TableauProductVersion.v2021p4, "Tableau_2021_4") { }
}

public sealed class Repository2021p2 : RepositoryDatabase
{
    public Repository2021p2() : base(TableauProductVersion.v2021p2, "Tableau_2021_2") { }
}
