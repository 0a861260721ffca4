using System.Security.Cryptography;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;
using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Data.EntityFramework.Tests;

public class Item : Identifiable<int>
{
    public override int Id { get; set; }
    public string Name { get; set; } = "";
}

public class ItemContext : DbContext
{
    public ItemContext() { }
    public ItemContext(DbContextOptions options) : base(options) { }
    public DbSet<Item> Items => Set<Item>();
}

/// <summary>
/// A uniquely named database on the local PostgreSQL server, created for a test class and dropped
/// after it.
/// </summary>
public sealed class TestDatabase : IDisposable
{
    public DatabaseConfiguration Info { get; } = Config("pt_ef_test_" + Guid.NewGuid().ToString("N"), "postgres");

    public TestDatabase()
    {
        using var context = NewContext();
        context.Database.EnsureCreated();
    }

    public static DatabaseConfiguration Config(string database, string password) => new()
    {
        Server = "localhost",
        Port = 5432,
        Database = database,
        Username = "postgres",
        Password = ProtectedString.FromDecrypted(password, new AesDataProtection(RandomNumberGenerator.GetBytes(32))),
    };

    public ItemContext NewContext() =>
        new(new DbContextOptionsBuilder().UseNpgsql(Info.BuildConnectionString()).Options);

    public DbContextSession<ItemContext> NewSession() => new(Info, NewContext(), NullLogger.Instance);

    public void Dispose()
    {
        using var context = NewContext();
        context.Database.EnsureDeleted();
    }
}
