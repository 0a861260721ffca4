using Microsoft.EntityFrameworkCore;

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
}
