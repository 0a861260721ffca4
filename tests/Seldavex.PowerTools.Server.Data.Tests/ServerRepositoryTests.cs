using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

/// <summary>Rows the repository tests build on, made through the repositories.</summary>
internal static class Seed
{
    public static DbContextRepositoryArgs<MasterServiceSession> Args(MasterServiceSession s) => new(s, NullLogger.Instance);

    public static async Task<ServerEnvironment> EnvironmentAsync(MasterServiceSession s)
    {
        var env = new ServerEnvironmentRepository(Args(s)).Create();
        env.Identifier = "env-" + Guid.NewGuid().ToString("N");
        env.Name = "Test";
        env.GatewayUrl = "http://localhost";
        await s.SaveChangesAsync(CancellationToken.None);
        return env;
    }

    public static async Task<Models.Server> ServerAsync(MasterServiceSession s, int environmentId, string name = "node1")
    {
        var server = new ServerCreator(new ServerRepository(Args(s)), new ColorSwatchRepository(Args(s))).Create(environmentId);
        server.Name = name;
        server.HostName = name;
        await s.SaveChangesAsync(CancellationToken.None);
        return server;
    }
}

[Collection(nameof(ServerDatabase))]
public class ServerRepositoryTests
{
    private readonly ServerDatabase _db;

    public ServerRepositoryTests(ServerDatabase db) => _db = db;

    [Fact]
    public async Task Environment_server_and_agent_are_created_and_read_back()
    {
        var key = Guid.NewGuid();
        int envId, serverId;
        string identifier;
        using (var s = _db.NewSession())
        {
            var env = await Seed.EnvironmentAsync(s);
            (envId, identifier) = (env.Id, env.Identifier);
            serverId = (await Seed.ServerAsync(s, envId)).Id;
            var agent = new AgentRepository(Seed.Args(s)).Create();
            (agent.Name, agent.Key, agent.ServerId) = ("agent", key, serverId);
            await s.SaveChangesAsync(CancellationToken.None);
        }

        using var read = _db.NewSession();
        Assert.Equal(envId, new ServerEnvironmentRepository(Seed.Args(read)).GetByIdentifier(identifier.ToUpperInvariant())?.Id);
        Assert.Equal(new[] { serverId }, new ServerEnvironmentRepository(Seed.Args(read)).GetServerIds(envId));
        var agents = new AgentRepository(Seed.Args(read));
        Assert.Equal(serverId, (await agents.GetByKeyAsync(key, CancellationToken.None))?.ServerId);
        Assert.Equal(key, agents.GetForServer(serverId)?.Key);
    }

    [Fact]
    public async Task New_servers_take_the_least_used_colour_and_names_are_unique_per_environment()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var first = await Seed.ServerAsync(s, env.Id, "a");
        var second = await Seed.ServerAsync(s, env.Id, "b");
        Assert.NotEqual(first.ColorPaletteIndex, second.ColorPaletteIndex);

        var servers = new ServerRepository(Seed.Args(s));
        Assert.False(servers.IsUniqueHostName(second.Id, "A", env.Id));
        Assert.True(servers.IsUniqueName(first.Id, "a", env.Id));
        first.PendingDeletion = true;
        await s.SaveChangesAsync(CancellationToken.None);
        Assert.True(servers.IsUniqueName(second.Id, "a", env.Id));
    }

    [Fact]
    public async Task Specs_over_a_range_begin_with_each_servers_snapshot_in_force_at_its_start()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var a = await Seed.ServerAsync(s, env.Id, "a");
        var b = await Seed.ServerAsync(s, env.Id, "b");
        var start = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        s.Context.AddRange(
            new ServerSystemSpecs { ServerId = a.Id, StartTimestampUtc = start, Ram = 1 },
            new ServerSystemSpecs { ServerId = b.Id, StartTimestampUtc = start.AddDays(-1), Ram = 2 });
        await s.SaveChangesAsync(CancellationToken.None);

        var specs = new SystemSpecRepository(Seed.Args(s)).GetByEnvironmentIdAndDateRange(env.Id, new DateRange(start, start.AddDays(1)));

        Assert.Equal(new[] { (b.Id, 2L), (a.Id, 1L) }, specs.Select(x => (x.ServerId, x.Ram)));
    }
}
