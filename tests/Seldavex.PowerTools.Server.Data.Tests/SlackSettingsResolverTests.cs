using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories;

namespace Seldavex.PowerTools.Server.Data.Tests;

[Collection(nameof(ServerDatabase))]
public class SlackSettingsResolverTests
{
    private readonly ServerDatabase _db;

    public SlackSettingsResolverTests(ServerDatabase db) => _db = db;

    /// <summary>Replaces all Slack settings with the global one given and one per listed environment.</summary>
    private async Task<ISlackSettingsResolver> ResolverAsync(bool globalEnabled, params (int Env, bool Enabled, IncidentSeverity Min)[] perEnvironment)
    {
        using var s = _db.NewSession();
        var repo = new SlackSettingsRepository(Seed.Args(s));
        s.Context.RemoveRange(await repo.GetAllAsync(CancellationToken.None));
        var global = repo.Create();
        (global.IsEnabled, global.MinimumSeverity) = (globalEnabled, IncidentSeverity.Warning);
        foreach (var (env, enabled, min) in perEnvironment)
        {
            var settings = repo.Create();
            (settings.ServerEnvironmentId, settings.IsEnabled, settings.MinimumSeverity) = (env, enabled, min);
        }
        await s.SaveChangesAsync(CancellationToken.None);
        return await new SlackSettingsResolverFactory(repo, new ServerEnvironmentRepository(Seed.Args(s))).CreateAsync(CancellationToken.None);
    }

    private async Task<int[]> EnvironmentsAsync(int count)
    {
        using var s = _db.NewSession();
        var ids = new int[count];
        for (var i = 0; i < count; i++) ids[i] = (await Seed.EnvironmentAsync(s)).Id;
        return ids;
    }

    [Fact]
    public async Task Each_environment_gets_its_own_enabled_settings_or_the_global_ones_by_severity()
    {
        var env = await EnvironmentsAsync(3);
        var resolver = await ResolverAsync(true, (env[1], false, IncidentSeverity.Information), (env[2], true, IncidentSeverity.Critical));

        Assert.Null(resolver.GetEffectiveSettings(env[0], IncidentSeverity.Critical)!.ServerEnvironmentId);
        Assert.Null(resolver.GetEffectiveSettings(env[0], IncidentSeverity.Information));
        Assert.Null(resolver.GetEffectiveSettings(env[1], IncidentSeverity.Critical));
        Assert.Null(resolver.GetEffectiveSettings(env[2], IncidentSeverity.Warning));
        Assert.Equal(env[2], resolver.GetEffectiveSettings(env[2], IncidentSeverity.Critical)!.ServerEnvironmentId);
    }

    [Fact]
    public async Task Disabled_global_settings_silence_every_environment()
    {
        var env = await EnvironmentsAsync(1);
        var resolver = await ResolverAsync(false, (env[0], true, IncidentSeverity.Information));

        Assert.Null(resolver.GetEffectiveSettings(env[0], IncidentSeverity.Critical));
    }
}
