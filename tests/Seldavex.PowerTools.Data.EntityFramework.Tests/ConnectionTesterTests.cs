using Microsoft.Extensions.Logging.Abstractions;

namespace Seldavex.PowerTools.Data.EntityFramework.Tests;

public class ConnectionTesterTests : IClassFixture<TestDatabase>
{
    private readonly TestDatabase _db;

    public ConnectionTesterTests(TestDatabase db) => _db = db;

    [Fact]
    public async Task TestConnection_ReportsSuccessMissingDatabaseAndBadCredentials()
    {
        var tester = new DatabaseConnectionTester(NullLogger<DatabaseConnectionTester>.Instance);

        Assert.Equal(DatabaseConnectionTestResult.Success, await tester.TestConnectionAsync(_db.Info, default));
        Assert.Equal(DatabaseConnectionTestResult.DatabaseMissing,
            await tester.TestConnectionAsync(TestDatabase.Config("pt_missing_" + Guid.NewGuid().ToString("N"), "postgres"), default));
        Assert.Equal(DatabaseConnectionTestResult.Failure,
            await tester.TestConnectionAsync(TestDatabase.Config(_db.Info.Database, "not-the-password"), default));
    }
}
