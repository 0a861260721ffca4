// Stands in for the monitored server's own PostgreSQL repository database, which 001 reads: one version's tables from 001's
// model, the two functions and the projects_contents table its raw SQL reads, and a few rows, on the local PostgreSQL.
using System.Collections.Immutable;
using System.Reflection;
using System.Security.Cryptography;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;
using Seldavex.PowerTools.Repository;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Versioning;
using IUserRepository = Seldavex.PowerTools.Repository.IUserRepository;

namespace Seldavex.PowerTools.Stubs.Repository;

/// <summary>
/// A stand-in for the monitored server's repository: a fresh local PostgreSQL database with one
/// version's model schema (from 001's own context), the objects raw SQL reads that no model
/// defines, and a few rows. Named by <paramref name="name"/> or uniquely; Dispose drops it.
/// </summary>
public class RepositoryDatabase : IDisposable
{
    public const string Server = "localhost", Password = "postgres";

    public static readonly Guid SiteLuid = Guid.NewGuid(), UserLuid = Guid.NewGuid(), ProjectLuid = Guid.NewGuid(), ChildProjectLuid = Guid.NewGuid(),
        DataSourceLuid = Guid.NewGuid(), PersonalDataSourceLuid = Guid.NewGuid(), WorkbookLuid = Guid.NewGuid(), SpaceLuid = Guid.NewGuid(),
        JobLuid = Guid.NewGuid(), TaskLuid = Guid.NewGuid(), ScheduleLuid = Guid.NewGuid();
    public static readonly DateTime At = new(2024, 3, 1, 12, 0, 0);

    private readonly string _name;
    private readonly string _ns;

    public IDataProtection DataProtection { get; } = new AesDataProtection(RandomNumberGenerator.GetBytes(32));
    public ServerEnvironment Environment { get; }
    public TableauRepositoryManager Manager { get; }

    public RepositoryDatabase(TableauProductVersion version, string versionNamespace, string name = null)
    {
        _name = name ?? "pt_repo_test_" + Guid.NewGuid().ToString("N");
        _ns = "Seldavex.PowerTools.Repository." + versionNamespace;
        Execute("postgres", $"CREATE DATABASE {_name}");
        Execute(_name, @"
CREATE FUNCTION generate_uuid_safer() RETURNS uuid LANGUAGE sql AS 'SELECT gen_random_uuid()';
CREATE FUNCTION get_default_guest_setting() RETURNS boolean LANGUAGE sql AS 'SELECT false';");
        using (var context = NewContext())
        {
            context.Database.EnsureCreated();
            Seed(context);
            context.SaveChanges();
        }

        // Read by raw SQL, defined by no model (and EnsureCreated only fills an empty database).
        Execute(_name, @"
CREATE TABLE projects_contents (content_id integer NOT NULL, content_type text NOT NULL, project_id integer NOT NULL);
INSERT INTO projects_contents VALUES (1, 'datasource', 1), (1, 'workbook', 2);");

        Environment = new ServerEnvironment { RepoServer = Server, RepoPort = 5432, RepoDatabase = _name, RepoUsername = "postgres", CurrentTableauVersion = version };
        Environment.SetRepoPassword(DataProtection, Password);
        Manager = new TableauRepositoryManager(DispatchProxy.Create<IServerEnvironmentRepository, NotUsed>(),
            new DbContextRepositoryArgsFactory(NullLogger<DbContextRepositoryArgsFactory>.Instance), DataProtection, NullLogger<TableauRepositoryManager>.Instance);
    }

    public TRepo Get<TRepo>() where TRepo : ITableauRepository => Manager.Get<TRepo>(Environment, DataProtection);

    /// <summary>The containers of the default site, as a caller builds them: projects and personal spaces.</summary>
    public async Task<SiteContentContainerCache> ContainerCacheAsync()
    {
        var projects = await Get<IProjectRepository>().GetTableauProjectsBySiteAsync("");
        var usernames = await Get<IUserRepository>().GetUsernamesByLuidAsync(default);
        var spaces = await Get<IContainerContentRepository>().GetPersonalSpacesByContentLuidForSiteAsync(SiteLuid, usernames, default);
        return new SiteContentContainerCache(spaces, projects.ToImmutableDictionary(p => p.TableauContainerLuid!.Value));
    }

    private DbContext NewContext() => (DbContext)Activator.CreateInstance(
        typeof(ITableauRepository).Assembly.GetType(_ns + ".TableauDbContext")!,
        new DbContextOptionsBuilder().UseNpgsql(Connection(_name)).Options)!;

    private static string Connection(string db) => $"Host={Server};Username=postgres;Password={Password};Database={db}";

    private static void Execute(string db, string sql)
    {
        using var conn = new NpgsqlConnection(Connection(db));
        conn.Open();
        using var cmd = new NpgsqlCommand(sql, conn);
        cmd.ExecuteNonQuery();
    }

    /// <summary>Adds an entity of this version by name; unset text columns get "" (most are NOT NULL).</summary>
    private void Row(DbContext context, string entity, object values)
    {
        var type = typeof(ITableauRepository).Assembly.GetType(_ns + "." + entity)!;
        var row = Activator.CreateInstance(type)!;
        foreach (var p in type.GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
            p.SetValue(row, "");
        foreach (var v in values.GetType().GetProperties())
            type.GetProperty(v.Name)!.SetValue(row, v.GetValue(values));
        context.Add(row);
    }

    private void Seed(DbContext c)
    {
        Row(c, "Domain", new { Id = 1, Name = "local", ShortName = "local" });
        Row(c, "SystemUser", new { Id = 1, Name = "alice", DomainId = 1 });
        Row(c, "Site", new { Id = 1, Name = "Default", UrlNamespace = "", Luid = SiteLuid });
        Row(c, "Site", new { Id = 2, Name = "Sales", UrlNamespace = "sales", Luid = Guid.NewGuid() });
        Row(c, "User", new { Id = 1, SiteId = 1, SystemUserId = 1, Luid = UserLuid });
        Row(c, "Project", new { Id = 1, SiteId = 1, OwnerId = 1, Name = "Default", Luid = ProjectLuid });
        Row(c, "Project", new { Id = 2, SiteId = 1, OwnerId = 1, Name = "Finance", Luid = ChildProjectLuid, ParentProjectId = (int?)1 });
        // The project column says Finance; projects_contents (read from 2023.1 on) says Default.
        Row(c, "Datasource", new { Id = 1, SiteId = 1, OwnerId = 1, ModifiedByUserId = 1, ProjectId = (int?)2, Name = "Orders", RepositoryUrl = "orders", DbClass = "postgres", Connectable = (bool?)true, Luid = DataSourceLuid, CreatedAt = (DateTime?)At, UpdatedAt = (DateTime?)At });
        Row(c, "Datasource", new { Id = 2, SiteId = 1, OwnerId = 1, ModifiedByUserId = 1, Name = "Mine", RepositoryUrl = "mine", DbClass = "excel-direct", Connectable = (bool?)true, Luid = PersonalDataSourceLuid, CreatedAt = (DateTime?)At, UpdatedAt = (DateTime?)At });
        Row(c, "Workbook", new { Id = 1, SiteId = 1, OwnerId = 1, ModifiedByUserId = 1, ProjectId = (int?)1, Name = "Revenue", RepositoryUrl = "revenue", Luid = WorkbookLuid, CreatedAt = (DateTime?)At, UpdatedAt = (DateTime?)At });
        Row(c, "View", new { Id = 1, WorkbookId = 1, SiteId = 1, OwnerId = 1, Name = "By Month", RepositoryUrl = "revenue/sheets/ByMonth", Luid = Guid.NewGuid() });
        Row(c, "View", new { Id = 2, WorkbookId = 1, SiteId = 1, OwnerId = 1, Name = "By Region", RepositoryUrl = "revenue/sheets/ByRegion", Luid = Guid.NewGuid() });
        Row(c, "Container", new { Id = 1, Luid = SpaceLuid, SiteLuid, OwnerLuid = UserLuid, ContainerType = "personal" });
        Row(c, "ContainerContent", new { Id = 1, ContentLuid = PersonalDataSourceLuid, ContainerLuid = SpaceLuid, SiteLuid, ContentType = "datasource" });
        Row(c, "BackgroundJob", new { Id = 10, Luid = JobLuid, CreatedAt = (DateTime?)At });
        Row(c, "Schedule", new { Id = 1, Name = "Nightly", Luid = ScheduleLuid, CreatedAt = (DateTime?)At, UpdatedAt = (DateTime?)At.AddDays(2) });
        Row(c, "HistSchedule", new { Id = 1, ScheduleId = (int?)1, Name = "Hourly" });
        Row(c, "HistoricalEvent", new { Id = 1, HistScheduleId = (int?)1, CreatedAt = At.AddDays(1), HistoricalEventTypeId = 1 });
        Row(c, "Task", new { Id = 1, Luid = TaskLuid, ScheduleId = (int?)1, SiteId = (int?)1, ObjId = (int?)1, ObjType = "Workbook", Type = "RefreshExtractTask", State = 0, CreatedAt = (DateTime?)At, UpdatedAt = (DateTime?)At.AddDays(2) });
        Row(c, "HistTask", new { Id = 1, TaskId = (int?)1, State = (int?)1 });
        Row(c, "HistoricalEvent", new { Id = 2, HistTaskId = (int?)1, CreatedAt = At.AddDays(1), HistoricalEventTypeId = 2 });
    }

    public void Dispose()
    {
        Manager.Dispose();
        NpgsqlConnection.ClearAllPools();
        Drop(_name);
    }

    public static void Drop(string name) => Execute("postgres", $"DROP DATABASE IF EXISTS {name} WITH (FORCE)");

    public class NotUsed : DispatchProxy
    {
        protected override object Invoke(MethodInfo targetMethod, object[] args) => throw new NotSupportedException();
    }
}
