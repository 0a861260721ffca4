using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Data.EntityFramework.Tests;

public class RepositoryTests : IClassFixture<TestDatabase>
{
    private readonly TestDatabase _db;

    public RepositoryTests(TestDatabase db) => _db = db;

    private sealed class ItemRepository : DbContextRepository<Item, int>
    {
        public ItemRepository(IDbContextRepositoryArgs args) : base(args) { }

        public Task<ISortablePagedResults<Item, ItemFields>> GetPageAsync(string prefix, int page, ItemFields fields) =>
            BuildQuery().Where(x => x.Name.StartsWith(prefix)).ToPagedResultsAsync(page, 2, fields, default);
    }

    private sealed class ItemFields : SortableFieldCollection
    {
        public readonly SortableField<Item, string> Name = new(new SorterKey<Item, string>(x => x.Name, "name"), isActive: true);
        protected override IEnumerable<ISortableField> GetAllFields() => new ISortableField[] { Name };
    }

    private static ItemRepository NewRepository(ISession session) =>
        new(new DbContextRepositoryArgs<ISession>(session, Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance));

    [Fact]
    public async Task CreateFindAndDeleteById()
    {
        using var first = _db.NewSession();
        var item = NewRepository(first).Create();
        item.Name = "by-id";
        await first.SaveChangesAsync(default);

        using var second = _db.NewSession();
        var other = NewRepository(second);
        Assert.Equal("by-id", (await other.GetByIdAsync(item.Id, default))?.Name);
        await other.DeleteAsync(item.Id, default);
        await other.SaveChangesAsync(default);

        using var third = _db.NewSession();
        Assert.Null(await NewRepository(third).GetByIdAsync(item.Id, default));
    }

    [Fact]
    public async Task ToPagedResults_SortsCountsAndTakesThePage()
    {
        using var session = _db.NewSession();
        var repository = NewRepository(session);
        foreach (var name in new[] { "page-b", "page-e", "page-a", "page-d", "page-c" })
        {
            repository.Create().Name = name;
        }
        await repository.SaveChangesAsync(default);

        var fields = new ItemFields();
        fields.ApplySortRequest(SortByFieldRequest.ParseQueryStringParameter("name-desc"));
        var page = await repository.GetPageAsync("page-", 2, fields);

        Assert.Equal(5, page.TotalResults);
        Assert.Equal(3, page.NumberOfPages);
        Assert.Equal(new[] { "page-c", "page-b" }, page.List.Select(x => x.Name));
    }
}
