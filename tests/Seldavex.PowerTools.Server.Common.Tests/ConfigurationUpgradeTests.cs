using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Host.Configuration;

namespace Seldavex.PowerTools.Server.Common.Tests;

/// <summary>
/// A step the finder picks up from this assembly: version 6 renames "server:url" to "server:address".
/// </summary>
public class RenameServerUrlUpgrade : IConfigurationUpgrade
{
    public int Version => 6;

    public void Upgrade(JObject configuration)
    {
        var server = (JObject)configuration["server"];
        server["address"] = server["url"];
        server.Remove("url");
    }
}

public class ConfigurationUpgradeTests
{
    private sealed class StartupConfig : IPowerToolsStartupConfiguration
    {
        public Guid UniqueProcessId { get; } = Guid.NewGuid();
        public string ConfigurationDirectory { get; } = Directory.CreateTempSubdirectory("config-").FullName;
        public string LogDirectory => Path.Combine(ConfigurationDirectory, "logs");
        public string DataDirectory => Path.Combine(ConfigurationDirectory, "data");
        public string PrerequisitesDirectory => DataDirectory;
        public string PluginDirectory => DataDirectory;
        public string[] ApplicationCommandLineArguments => Array.Empty<string>();
        public PowerToolsServerRunMode? DebugRunMode => null;
        public MasterBackgroundStatus? DebugMasterBackgroundStatus => null;
        public IConfiguration Untyped { get; } = new ConfigurationBuilder().Build();
        public bool VerifyConfigurationDirectoryAccess(bool throwExceptions) => true;
    }

    private readonly StartupConfig _config = new StartupConfig();

    private string SettingsFile => Path.Combine(_config.ConfigurationDirectory, JsonFileSettingValueStore.FILE_NAME);

    private Task<ConfigurationUpgradeResult> UpgradeAsync() =>
        new JsonConfigurationUpgrader(_config, new ConfigurationUpgradeFinder(), NoopMetricsLogger.Instance, NullLogger.Instance).UpgradeAsync();

    [Fact]
    public async Task MovesAnOldFileToTheCurrentVersion()
    {
        File.WriteAllText(SettingsFile, """{ "version": 3, "server": { "url": "http://localhost:8080" } }""");

        var result = await UpgradeAsync();

        Assert.Equal((3, 6), (result.OldVersion, result.NewVersion));
        var upgraded = JObject.Parse(File.ReadAllText(SettingsFile));
        Assert.Equal(6, (int)upgraded["version"]);
        Assert.Equal("http://localhost:8080", (string)upgraded["server"]["address"]);
        Assert.Null(upgraded["server"]["url"]);
    }

    [Fact]
    public async Task LeavesACurrentFileAlone()
    {
        const string current = """{ "version": 6, "server": { "url": "http://localhost:8080" } }""";
        File.WriteAllText(SettingsFile, current);

        var result = await UpgradeAsync();

        Assert.False(result.Upgraded);
        Assert.Equal(current, File.ReadAllText(SettingsFile));
    }
}
