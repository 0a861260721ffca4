using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.Host.Configuration
{
    /// <summary>
    /// Upgrades the JSON settings file (<see cref="JsonFileSettingValueStore"/>) in the configuration directory: runs every upgrade step above the file's
    /// <c>version</c>, in order, then stores the current version. A file at the current (or a later) version, or no file,
    /// is left alone.
    /// </summary>
    public sealed class JsonConfigurationUpgrader : IConfigurationUpgrader
    {
        public const string VERSION_KEY = "version";

        /// <summary>
        /// The 2021.1 configuration layout; older files (and their logs) are from before it.
        /// </summary>
        public const int MINIMUM_CURRENT_VERSION = 5;

        private readonly IPowerToolsStartupConfiguration _startupConfig;
        private readonly IConfigurationUpgradeFinder _finder;
        private readonly IMetricsLogger _metricsLogger;
        private readonly ILogger _logger;

        public JsonConfigurationUpgrader(IPowerToolsStartupConfiguration startupConfig, IConfigurationUpgradeFinder finder, IMetricsLogger metricsLogger, ILogger logger)
        {
            _startupConfig = startupConfig ?? throw new ArgumentNullException(nameof(startupConfig));
            _finder = finder ?? throw new ArgumentNullException(nameof(finder));
            _metricsLogger = metricsLogger;
            _logger = logger;
        }

        public string ConfigurationFilePath => Path.Combine(_startupConfig.ConfigurationDirectory, JsonFileSettingValueStore.FILE_NAME);

        public async Task<ConfigurationUpgradeResult> UpgradeAsync(CancellationToken cancel = default)
        {
            var upgrades = _finder.FindUpgrades();
            var currentVersion = Math.Max(MINIMUM_CURRENT_VERSION, upgrades.Count == 0 ? 0 : upgrades.Max(u => u.Version));
            var path = ConfigurationFilePath;
            if (!File.Exists(path))
            {
                return new ConfigurationUpgradeResult(currentVersion, currentVersion);
            }

            var configuration = JObject.Parse(await File.ReadAllTextAsync(path, cancel));
            var oldVersion = configuration.Value<int?>(VERSION_KEY) ?? 0;
            if (oldVersion >= currentVersion)
            {
                return new ConfigurationUpgradeResult(oldVersion, oldVersion);
            }

            foreach (var upgrade in upgrades.Where(u => u.Version > oldVersion && u.Version <= currentVersion))
            {
                _logger?.LogInformation("Upgrading configuration file {path} to version {version}.", path, upgrade.Version);
                upgrade.Upgrade(configuration);
            }
            configuration[VERSION_KEY] = currentVersion;

            // Written beside the file and moved over it, so a failure never leaves a half-written configuration.
            var tempPath = path + ".upgrade";
            await File.WriteAllTextAsync(tempPath, configuration.ToString(Formatting.Indented), cancel);
            File.Move(tempPath, path, overwrite: true);
            _logger?.LogInformation("Upgraded configuration file {path} from version {oldVersion} to {newVersion}.", path, oldVersion, currentVersion);
            return new ConfigurationUpgradeResult(oldVersion, currentVersion);
        }
    }
}
