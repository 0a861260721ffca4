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
    public void Splitting_a_user_at_domain_name_keeps_the_user_as_name_and_the_rest_as_domain()
    {
        var rows = AcrossMigration("20170404141603_FixTableauProcessHistoryData", @"
insert into serverenvironment (""Id"", ""Identifier"", ""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values (1, 'e1', 'e1', 'http://localhost', 0);
insert into vizqlsession (""EnvironmentId"", ""VizQLSessionId"", ""TableauUsername"", ""Type"", ""IsPopulated"") values (1, 'S', 'bob@example.com', 1, true);",
            "20170412201706_separateTableauUsername",
            @"select ""TableauUsername"" || '|' || ""TableauUserDomain"" as ""Value"" from vizqlsession");

        Assert.Equal(new[] { "bob|example.com" }, rows);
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

    [Fact]
    public void Processes_sharing_server_type_and_index_are_renumbered_when_the_unique_index_is_built()
    {
        var rows = AcrossMigration("20210205184153_Add_TableauProcess_Index", @"
insert into serverenvironment (""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values ('e', 'http://localhost', 0);
insert into server (""ServerEnvironmentId"", ""HostName"", ""Name"", ""ColorPaletteIndex"", ""CurrentTableauPlatform"", ""IsPrimary"")
select ""Id"", 'h', 'h', 0, 0, true from serverenvironment;
insert into tableauprocess (""ServerId"", ""Type"") select s.""Id"", 1 from server s cross join generate_series(1, 2);",
            "20210205184154_TableauProcessUniqueIndex",
            @"select ""Index""::text as ""Value"" from tableauprocess order by ""Index""");

        Assert.Equal(new[] { "0", "1" }, rows);
    }

    [Fact]
    public void Existing_tasks_get_distinct_luids_when_the_task_luid_column_is_added()
    {
        var rows = AcrossMigration("20220517145342_TableauTaskHistory_TaskRequired", @"
insert into serverenvironment (""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values ('e', 'http://localhost', 0);
insert into tableautask (""EnvironmentId"", ""TableauTaskId"") select ""Id"", n from serverenvironment cross join generate_series(1, 2) n;",
            "20220517145343_RenameTableauRequestIdToTableauJobLuid",
            @"select count(distinct ""TableauTaskLuid"")::text as ""Value"" from tableautask");

        Assert.Equal(new[] { "2" }, rows);
    }

    [Fact]
    public void Rolling_back_the_request_type_renumbering_gives_each_row_its_old_code()
    {
        var rows = AcrossMigration("20170523154313_Update_VizQLRequestTypes", @"
insert into serverenvironment (""Id"", ""Identifier"", ""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values (1, 'e1', 'e1', 'http://localhost', 0);
insert into server (""Id"", ""ServerEnvironmentId"", ""Name"", ""HostName"", ""ColorPaletteIndex"", ""CurrentTableauPlatform"", ""IsPrimary"", ""ArchiveInvalidatedTimestampUtc"") values (1, 1, 's1', 's1', 0, 0, true, now());
insert into gatewayrequest (""Id"", ""ServerId"", ""TableauRequestId"", ""Url"", ""HttpMethod"", ""StartTimestampUtc"", ""EndTimestampUtc"", ""Port"", ""RequestContentLength"", ""RequestType"", ""ResponseCode"", ""ResponseContentLength"", ""ViewRequestType"", ""VizQLRequestType"", ""ArchiveInvalidatedTimestampUtc"") values
    (1, 1, 'r1', '/', 'GET', now(), now(), 80, 0, 0, 200, 0, 0, 1, now()), (2, 1, 'r2', '/', 'GET', now(), now(), 80, 0, 0, 200, 0, 0, 2, now());",
            "20170515180518_AddArchiveIndices",
            @"select ""VizQLRequestType""::text as ""Value"" from gatewayrequest order by ""Id""");

        Assert.Equal(new[] { "2", "3" }, rows);
    }

    [Fact]
    public void Trigger_states_whose_server_and_process_ids_run_together_alike_get_distinct_hashes()
    {
        var rows = AcrossMigration("20180814184959_RemoveServerNameUniqueIndex", @"
insert into serverenvironment (""Id"", ""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values (1, 'e', 'http://localhost', 0);
insert into server (""Id"", ""ServerEnvironmentId"", ""Name"", ""HostName"", ""ColorPaletteIndex"", ""CurrentTableauPlatform"", ""IsPrimary"") values (1, 1, 's1', 's1', 0, 0, true), (12, 1, 's12', 's12', 0, 0, false);
insert into tableauprocess (""Id"", ""ServerId"", ""Port"", ""Status"", ""Type"") values (3, 12, 80, 0, 1), (23, 1, 80, 0, 1);
insert into temphardwaretriggerstate (""Id"") values ('T:1:23'), ('T:12:3');",
            "20180926015208_AddHashToTempHardwareTriggerState",
            @"select count(distinct ""Hash"")::text as ""Value"" from temphardwaretriggerstate");

        Assert.Equal(new[] { "2" }, rows);
    }

    [Fact]
    public void Rolling_back_the_slow_view_incident_context_keeps_existing_incidents()
    {
        var rows = AcrossMigration("20160819160454_Add_SlowViewIncidentContext", @"
insert into incident (""Severity"", ""StartDateUtc"") values (1, now());",
            "20160819160453_Add_ExtractRefresh",
            @"select count(*)::text as ""Value"" from incident");

        Assert.Equal(new[] { "1" }, rows);
    }

    [Fact]
    public void Existing_tasks_without_content_ids_do_not_stop_the_task_content_constraint()
    {
        var rows = AcrossMigration("20220517145343_RenameTableauRequestIdToTableauJobLuid", @"
insert into serverenvironment (""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values ('e', 'http://localhost', 0);
insert into tableautask (""EnvironmentId"", ""TableauTaskId"") select ""Id"", 1 from serverenvironment;",
            "20220602171450_ExtractHealthMonitoringMilestoneTwo",
            @"select count(*)::text as ""Value"" from tableautask");

        Assert.Equal(new[] { "1" }, rows);
    }

    [Fact]
    public void Query_table_keeps_the_environment_index_the_model_declares()
    {
        var indexes = _db.Names("select indexname from pg_indexes where schemaname = 'public' and tablename = 'tableaudataquery'");

        Assert.Contains("IX_tableaudataquery_EnvironmentId", indexes);
    }

    [Fact]
    public void Rolling_back_the_query_data_source_removal_keeps_queries_left_without_a_hash()
    {
        var rows = AcrossMigration("20180807181923_RemoveQueryDataSourceNameAndCaption", @"
insert into serverenvironment (""Id"", ""Identifier"", ""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values (1, 'e1', 'e1', 'http://localhost', 0);
insert into tableaudataquery (""EnvironmentId"", ""QueryText"", ""ArchiveInvalidatedTimestampUtc"") values (1, 'q1', now()), (1, 'q2', now());",
            "20180712202357_ModifyIndexOnHashColumnToExcludeEnvironmentId",
            @"select count(distinct ""Hash"")::text as ""Value"" from tableaudataquery");

        Assert.Equal(new[] { "2" }, rows);
    }

    [Fact]
    public void Existing_task_history_rows_do_not_stop_the_schedule_link()
    {
        var rows = AcrossMigration("20220517145343_RenameTableauRequestIdToTableauJobLuid", @"
insert into serverenvironment (""Name"", ""GatewayUrl"", ""CurrentTableauVersion"") values ('e', 'http://localhost', 0);
insert into tableautask (""EnvironmentId"", ""TableauTaskId"") select ""Id"", 1 from serverenvironment;
insert into tableautaskhistory (""TaskId"") select ""Id"" from tableautask;",
            "20220602171450_ExtractHealthMonitoringMilestoneTwo",
            @"select count(*)::text as ""Value"" from tableautask");

        Assert.Equal(new[] { "1" }, rows);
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
