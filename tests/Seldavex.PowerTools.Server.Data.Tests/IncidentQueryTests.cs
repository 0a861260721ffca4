using System.ComponentModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;
using Seldavex.PowerTools.Server.Data.Repositories;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class IncidentQueryTests
{
    private static readonly DateTime Day0 = new(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);
    private static readonly DateRange Range = new(Day0.AddDays(1), Day0.AddDays(10));
    private readonly ServerDatabase _db;

    public IncidentQueryTests(ServerDatabase db) => _db = db;

    private static Incident Add(MasterServiceSession s, int envId, IncidentType type, IncidentSeverity severity, int startDay, int? endDay, int? closedDay = null)
    {
        var incident = new Incident
        {
            ServerEnvironmentId = envId, Type = type, Severity = severity, Trigger = type.ToString(), Description = "d",
            StartTimestampUtc = Day0.AddDays(startDay), EndTimestampUtc = Day0.AddDays(endDay ?? 0),
            ClosedTimestampUtc = closedDay == null ? null : Day0.AddDays(closedDay.Value),
        };
        if (endDay == null) incident.EndTimestampUtc = null;
        s.Context.Add(incident);
        return incident;
    }

    [Fact]
    public async Task Incidents_are_searched_by_environment_date_range_and_category_sorted_and_paged()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var other = await Seed.EnvironmentAsync(s);
        Add(s, env.Id, IncidentType.SlowView, IncidentSeverity.Warning, 2, 3);
        var later = Add(s, env.Id, IncidentType.SlowView, IncidentSeverity.Critical, 4, null);
        Add(s, env.Id, IncidentType.Cpu, IncidentSeverity.Critical, 5, null);
        Add(s, env.Id, IncidentType.SlowView, IncidentSeverity.Information, 20, 21);
        Add(s, other.Id, IncidentType.SlowView, IncidentSeverity.Information, 2, 3);
        await s.SaveChangesAsync(CancellationToken.None);

        var page = await new IncidentRepository(Seed.Args(s), PostgresQueryHelper.Instance).GetOpenByEnvironmentAsync(
            env.Id, Range, 2, 1, IncidentCategory.SlowView, null,
            new[] { new SortByFieldRequest("start", ListSortDirection.Ascending) }, CancellationToken.None);

        Assert.Equal(2, page.TotalResults);
        Assert.Equal(later.Id, Assert.Single(page.List).Id);
    }

    [Fact]
    public async Task An_incident_is_open_for_a_range_unless_closed_by_its_end_or_ended_before_its_start()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        Add(s, env.Id, IncidentType.Memory, IncidentSeverity.Warning, 0, 2);           // spans the range start
        Add(s, env.Id, IncidentType.Memory, IncidentSeverity.Warning, -5, null);       // still going
        Add(s, env.Id, IncidentType.Memory, IncidentSeverity.Critical, 3, null, 5);    // closed inside the range
        Add(s, env.Id, IncidentType.Memory, IncidentSeverity.Critical, -5, -4);        // over before the range
        await s.SaveChangesAsync(CancellationToken.None);

        var incidents = new IncidentRepository(Seed.Args(s), PostgresQueryHelper.Instance);
        Assert.Equal(2, incidents.GetOpenByEnvironmentCount(env.Id, Range));
        Assert.Equal(0, incidents.GetOpenByEnvironmentAndSeverityCount(env.Id, Range, IncidentSeverity.Critical));
    }

    [Fact]
    public async Task Incidents_of_a_process_status_change_are_listed_through_their_context()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var server = await Seed.ServerAsync(s, env.Id);
        var historyId = Guid.NewGuid();
        await s.Context.Database.ExecuteSqlInterpolatedAsync(
            $"insert into tableauprocessstatushistory (\"Id\", \"ServerId\", \"ChangedAt\", \"CurrentState\", \"InsertedAt\", \"Port\", \"PreviousState\", \"Type\") values ({historyId}, {server.Id}, {Day0}, 0, {Day0}, 0, 0, 0)");
        var incident = Add(s, env.Id, IncidentType.ProcessDown, IncidentSeverity.Critical, 1, null);
        s.Context.Add(new ProcessDownIncidentContext { Incident = incident, TableauProcessStatusHistoryId = historyId });
        await s.SaveChangesAsync(CancellationToken.None);

        var item = Assert.Single(await new IncidentRepository(Seed.Args(s), PostgresQueryHelper.Instance)
            .GetByProcessStatusHistoryAsync(historyId, CancellationToken.None));

        Assert.Equal((incident.Id, IncidentType.ProcessDown, (DateTime?)null), (item.IncidentId, item.Type, item.EndTimestampUtc));
        Assert.Null(item.FailedExtractRefresh);
    }

    [Fact]
    public async Task Process_status_history_rows_are_inserted_and_read_back()
    {
        using var s = _db.NewSession();
        var env = await Seed.EnvironmentAsync(s);
        var server = await Seed.ServerAsync(s, env.Id);
        var repo = new TableauProcessStatusHistoryRepository(Seed.Args(s),
            new CopyInserter<TableauProcessStatusHistory>(s, NullLogger<CopyInserter<TableauProcessStatusHistory>>.Instance), PostgresQueryHelper.Instance);

        var inserted = await repo.InsertAsync(new[] { 8000u, 8001u }.Select(port => new TableauProcessStatusHistory
        {
            ServerId = server.Id, Type = TableauProcessType.VizQLServer, Port = port,
            PreviousState = TableauProcessStatus.Active, CurrentState = TableauProcessStatus.Down, ChangedAt = Day0,
        }).ToList(), CancellationToken.None);

        Assert.Equal(2, inserted.Select(x => x.Id).Distinct().Count(id => id != Guid.Empty));
        Assert.Equal(new uint[] { 8000, 8001 }, (await repo.GetByEnvironmentAsync(env.Id)).Select(x => x.Port).Order());
    }
}
