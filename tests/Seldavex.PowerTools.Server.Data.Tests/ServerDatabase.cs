using System.Security.Cryptography;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Data;
using Seldavex.PowerTools.Server.Data.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Tests;

/// <summary>
/// A uniquely named database on the local PostgreSQL server, created the way the program creates it
/// (Database.Migrate() on the Postgres context, then the post-migration cleanup) and dropped afterwards.
/// </summary>
public sealed class ServerDatabase : IDisposable
{
    public DatabaseConfiguration Info { get; } = new()
    {
        Server = "localhost",
        Port = 5432,
        Database = "pt_server_data_test_" + Guid.NewGuid().ToString("N"),
        Username = "postgres",
        Password = ProtectedString.FromDecrypted("postgres", new AesDataProtection(RandomNumberGenerator.GetBytes(32))),
    };

    public ServerDatabase()
    {
        using (var context = NewContext())
        {
            context.Database.Migrate();
        }

        PostgresPostMigrationCleanup.Instance.RunAsync(NewSession, CancellationToken.None).GetAwaiter().GetResult();
    }

    public PostgresMasterServiceDbContext NewContext() =>
        new(new DbContextOptionsBuilder<PostgresMasterServiceDbContext>().UseNpgsql(Info.BuildConnectionString()).Options, NullLogger.Instance);

    public MasterServiceSession NewSession() => new(Info, NewContext(), NullLogger.Instance);

    public List<string> Names(string sql)
    {
        using var conn = new NpgsqlConnection(Info.BuildConnectionString());
        conn.Open();
        using var cmd = new NpgsqlCommand(sql, conn);
        using var reader = cmd.ExecuteReader();
        var names = new List<string>();
        while (reader.Read()) names.Add(reader.GetString(0));
        return names;
    }

    public void Dispose()
    {
        NpgsqlConnection.ClearAllPools();
        using var context = NewContext();
        context.Database.EnsureDeleted();
    }
}

/// <summary>One migrated database shared by all test classes of this project.</summary>
[CollectionDefinition(nameof(ServerDatabase))]
public class ServerDatabaseCollection : ICollectionFixture<ServerDatabase>
{
}
