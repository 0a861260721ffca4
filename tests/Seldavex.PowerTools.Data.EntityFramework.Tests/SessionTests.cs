using System.Data;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Data.EntityFramework.Tests;

public class SessionTests : IClassFixture<TestDatabase>
{
    private readonly TestDatabase _db;

    public SessionTests(TestDatabase db) => _db = db;

    private sealed class NamePrefixCountQuery : IDbQuery<long>
    {
        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            cmd.CommandText = "SELECT count(*) FROM \"Items\" WHERE \"Name\" LIKE @prefix";
            cmd.AddParameter("prefix", "raw-%");
        }

        public long Read(IDataReader reader) => reader.Read() ? reader.GetInt64(0) : 0;
    }

    private sealed class ListProgress : IProgress<ResultCountCommandProgress>
    {
        public List<(int Total, int Last)> Reports { get; } = new();
        public void Report(ResultCountCommandProgress value) => Reports.Add((value.TotalResultCount, value.LastResultCount));
    }

    [Fact]
    public async Task SaveChanges_RaisesSavingCreationsAndSavedEvents()
    {
        using var session = _db.NewSession();
        var events = new List<string>();
        session.Saving += _ => events.Add("saving");
        session.EntityCreationsSaved += (_, entities) => events.Add("created " + entities.Length);
        session.Saved += _ => events.Add("saved");

        session.Context.Items.Add(new Item { Name = "evented" });
        await session.SaveChangesAsync(default);

        Assert.Equal(new[] { "saving", "created 1", "saved" }, events);
    }

    [Fact]
    public async Task Transaction_CommitKeepsAndDisposeWithoutCommitRollsBack()
    {
        using (var session = _db.NewSession())
        {
            using (var transaction = session.BeginTransaction())
            {
                session.Context.Items.Add(new Item { Name = "kept" });
                await session.SaveChangesAsync(default);
                transaction.Commit();
            }

            using (var transaction = session.BeginTransaction())
            {
                session.Context.Items.Add(new Item { Name = "dropped" });
                await session.SaveChangesAsync(default);
            }
        }

        using var check = _db.NewContext();
        Assert.True(await check.Items.AnyAsync(x => x.Name == "kept"));
        Assert.False(await check.Items.AnyAsync(x => x.Name == "dropped"));
    }

    [Fact]
    public async Task RawQuery_AndBatchedDeleteUntilNoRowsAreLeft()
    {
        using var session = _db.NewSession();
        session.Context.Items.AddRange(Enumerable.Range(1, 5).Select(i => new Item { Name = "raw-" + i }));
        await session.SaveChangesAsync(default);

        Assert.Equal(5, await session.ExecuteQueryAsync(new NamePrefixCountQuery(), default));

        using var delete = session.CreateCommand();
        delete.CommandText = "DELETE FROM \"Items\" WHERE \"Id\" IN (SELECT \"Id\" FROM \"Items\" WHERE \"Name\" LIKE @prefix LIMIT 2)";
        delete.AddParameter("prefix", "raw-%");
        var progress = new ListProgress();

        Assert.Equal(5, await session.ExecuteResultCountCommandUntilZeroResultsAsync(delete, progress, default));
        Assert.Equal(new[] { (2, 2), (4, 2), (5, 1), (5, 0) }, progress.Reports);
        Assert.Equal(0, await session.ExecuteQueryAsync(new NamePrefixCountQuery(), default));
    }
}
