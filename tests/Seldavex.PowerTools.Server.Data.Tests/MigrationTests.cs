using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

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
}
