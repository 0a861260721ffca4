using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class ServerDeleterTests
{
    private readonly ServerDatabase _db;

    public ServerDeleterTests(ServerDatabase db) => _db = db;

    private static ServerDeleter Deleter(MasterServiceSession s)
    {
        var a = Seed.Args(s);
        var q = PostgresQueryHelper.Instance;
        var f = new PostgresQueryFactory(s.Context, q);
        return new ServerDeleter(new ServerRepository(a), new TempProtocolConstructRepository(a, q), new IncidentRepository(a, q),
            new TempHardwareTriggerStateRepository(a, q), new PerformanceValueRepository(a, q, NullLogger<PerformanceValueRepository>.Instance),
            new HyperQueryExecutionRepository(a, q, null!), new TableauBackgroundJobRepository(NullLogger.Instance, NoopMetricsLogger.Instance, a, q, f),
            new TableauDataQueryExecutionRepository(a, q, f), new GatewayRequestRepository(a, q, f, null!, null!),
            new TableauProcessHistoryRepository(a, q), new TableauProcessStatusHistoryRepository(a, null!, q),
            new VizQLSessionRepository(a, q, f, NoopMetricsLogger.Instance, Clock.Default), new TempBeginQueryRepository(a, q),
            new AgentRepository(a), NullLoggerFactory.Instance);
    }

    private static void Data(MasterServiceSession s, Models.Server server)
    {
        s.Context.Add(new PerformanceValue { Server = server, Type = PerformanceValueType.Cpu, TimestampUtc = DateTime.UtcNow, Percentage = 1 });
        s.Context.Add(new Incident { ServerEnvironmentId = server.ServerEnvironmentId, Server = server, Trigger = "t", Description = "d", StartTimestampUtc = DateTime.UtcNow });
        s.Context.Add(new TempBeginQuery { ServerId = server.Id, QueryText = "select 1", TimestampUtc = DateTime.UtcNow });
        s.Context.Add(new TempHardwareTriggerState { ServerId = server.Id, TriggerHash = "h", CreatedTimestampUtc = DateTime.UtcNow });
    }

    [Fact]
    public async Task Deleting_a_server_removes_its_agent_and_data_and_keeps_other_servers_data()
    {
        int serverId, keptId, envId;
        using (var s = _db.NewSession())
        {
            var env = await Seed.EnvironmentAsync(s);
            var server = await Seed.ServerAsync(s, env.Id, "gone");
            var kept = await Seed.ServerAsync(s, env.Id, "kept");
            s.Context.Add(new Agent { Name = "a", Key = Guid.NewGuid(), ServerId = server.Id });
            Data(s, server);
            var process = new TableauProcess { Server = server, Type = TableauProcessType.Backgrounder };
            s.Context.Add(new Incident { ServerEnvironmentId = env.Id, TableauProcess = process, Trigger = "p", Description = "d", StartTimestampUtc = DateTime.UtcNow });
            Data(s, kept);
            await s.SaveChangesAsync(CancellationToken.None);
            (serverId, keptId, envId) = (server.Id, kept.Id, env.Id);
        }

        using (var s = _db.NewSession())
        {
            await Deleter(s).DeleteAsync(serverId, CancellationToken.None);
        }

        using var read = _db.NewSession();
        var c = read.Context;
        Assert.False(await c.Set<Models.Server>().AnyAsync(x => x.Id == serverId));
        Assert.False(await c.Set<Agent>().AnyAsync(x => x.ServerId == serverId));
        Assert.Equal(new[] { keptId }, await c.Set<PerformanceValue>().Where(x => x.ServerId == serverId || x.ServerId == keptId).Select(x => x.ServerId).ToListAsync());
        Assert.Equal(new int?[] { keptId }, await c.Set<Incident>().Where(x => x.ServerEnvironmentId == envId).Select(x => x.ServerId).ToListAsync());
        Assert.Equal(new[] { keptId }, await c.Set<TempBeginQuery>().Where(x => x.ServerId == serverId || x.ServerId == keptId).Select(x => x.ServerId).ToListAsync());
        Assert.Equal(new[] { keptId }, await c.Set<TempHardwareTriggerState>().Where(x => x.ServerId == serverId || x.ServerId == keptId).Select(x => x.ServerId).ToListAsync());
    }
}
