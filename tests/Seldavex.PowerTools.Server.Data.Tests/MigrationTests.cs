using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class MigrationTests
{
    private readonly ServerDatabase _db;

    public MigrationTests(ServerDatabase db) => _db = db;

    [Fact]
    public void Migrations_create_the_tables_and_routines_the_repositories_use()
    {
        var tables = _db.Names("select table_name from information_schema.tables where table_schema = 'public'");
        Assert.Contains("gatewayrequest", tables);
        Assert.Contains("vizqlsession", tables);
        Assert.Contains("tableautaskhistory", tables);
        Assert.Contains("serverhealthaggregation", tables);

        var routines = _db.Names("select routine_name from information_schema.routines where routine_schema = 'public'");
        Assert.Contains("upsertgatewayrequests", routines);
        Assert.Contains("aggregate_serverhealthaggregation", routines);
        Assert.Contains("delete_tableaudataqueryexecutions", routines);

        using var context = _db.NewContext();
        Assert.Empty(context.Database.GetPendingMigrations());
    }

    [Fact]
    public void Migrated_tables_have_every_column_of_the_model_snapshot()
    {
        using var context = _db.NewContext();
        var snapshot = context.GetService<IMigrationsAssembly>().ModelSnapshot!.Model;
        var model = context.GetService<IModelRuntimeInitializer>().Initialize(snapshot is IMutableModel m ? m.FinalizeModel() : snapshot);
        var tables = _db.Names("select table_name from information_schema.tables where table_schema = 'public'");
        var columns = _db.Names("select table_name || '.' || column_name from information_schema.columns where table_schema = 'public'");

        var missing = model.GetRelationalModel().Tables.Where(t => tables.Contains(t.Name))
            .SelectMany(t => t.Columns.Select(c => t.Name + "." + c.Name)).Except(columns);

        Assert.Empty(missing);
    }

    [Fact]
    public void Removing_empty_views_also_removes_a_session_that_is_the_parent_of_a_kept_one()
    {
        var rows = AcrossMigration("20170811181606_Add_TempRequestVizQLSession_ParentVizQLSessionId", @"
insert into serverenvironment (""Id"", ""Identifier"", ""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values (1, 'e1', 'e1', 'http://localhost', 0);
insert into tableausite (""Id"", ""EnvironmentId"", ""IsDeleted"", ""IsPopulated"", ""ArchiveInvalidatedTimestampUtc"") values (1, 1, false, true, now());
insert into tableauworkbook (""Id"", ""SiteId"", ""IsDeleted"", ""IsPopulated"", ""ArchiveInvalidatedTimestampUtc"") values (1, 1, false, true, now());
insert into tableauview (""Id"", ""WorkbookId"", ""IsDeleted"", ""IsPopulated"", ""ArchiveInvalidatedTimestampUtc"") values (1, 1, false, false, now());
insert into vizqlsession (""Id"", ""EnvironmentId"", ""VizQLSessionId"", ""Type"", ""IsPopulated"", ""InitialTableauViewId"", ""ParentVizQLSessionId"") values
    (1, 1, 'P', 1, true, 1, null), (2, 1, 'C', 1, true, null, 1);",
            "20170926202908_Remove_Empty_Views",
            @"select ""VizQLSessionId"" || '|' || coalesce(""ParentVizQLSessionId""::text, '') as ""Value"" from vizqlsession");

        Assert.Equal(new[] { "C|" }, rows);
    }

    /// <summary>Migrates a new database to <paramref name="before"/>, runs <paramref name="seed"/>, migrates on to <paramref name="target"/> and returns the "Value" column of <paramref name="query"/>.</summary>
    private List<string> AcrossMigration(string before, string seed, string target, string query)
    {
        var cs = new NpgsqlConnectionStringBuilder(_db.Info.BuildConnectionString()) { Database = "pt_server_data_test_" + Guid.NewGuid().ToString("N") }.ConnectionString;
        using var context = new PostgresMasterServiceDbContext(new DbContextOptionsBuilder<PostgresMasterServiceDbContext>().UseNpgsql(cs).Options, NullLogger.Instance);
        var migrator = context.GetService<IMigrator>();
        try
        {
            migrator.Migrate(before);
            context.Database.ExecuteSqlRaw(seed);
            migrator.Migrate(target);
            return context.Database.SqlQueryRaw<string>(query).ToList();
        }
        finally
        {
            NpgsqlConnection.ClearAllPools();
            context.Database.EnsureDeleted();
        }
    }
}
