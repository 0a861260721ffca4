namespace Seldavex.PowerTools.Server.Data
{
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;
    using Seldavex.PowerTools.Server.Common;
    using Seldavex.PowerTools.Server.Data.Models;
    using Seldavex.PowerTools.Server.Data.Repositories;

    /// <summary>
    /// Maps each environment ID to the Slack settings that apply to it, built once from a snapshot
    /// of settings and environments.
    /// </summary>
    public class SlackSettingsResolver : ISlackSettingsResolver
    {
        private readonly IImmutableDictionary<NullableKey<int>, SlackSettings> _settingsByEnvironmentId;

        public SlackSettingsResolver(IEnumerable<SlackSettings> allSettings, IEnumerable<int> allEnvironmentIds)
        {
            SlackSettings catchAllSettings = null;
            var enabledCatchAllSettings = new Dictionary<NullableKey<int>, SlackSettings>();
            var enabledEnvironmentSpecificSettings = new Dictionary<NullableKey<int>, SlackSettings>();

            // Split up the given settings into catch-all settings and environment-specific settings.
            foreach (var slackSettings in allSettings)
            {
                // If there is no environment ID, then we use that as the key (still using a
                // NullableKey so that we have a uniform key type).
                if (slackSettings.ServerEnvironmentId == null)
                {
                    // If several settings have no environment ID, the later one wins for this
                    // variable, but the Add below throws on the second one.
                    catchAllSettings = slackSettings;
                    enabledCatchAllSettings.Add(new NullableKey<int>(null), slackSettings);
                }
                else // Otherwise there is an environment ID, so we use that as the key.
                {
                    // Add throws on a second setting for the same environment ID.
                    enabledEnvironmentSpecificSettings.Add(new NullableKey<int>(slackSettings.ServerEnvironmentId.Value), slackSettings);
                }
            }

            // Catch-all settings are disabled, so we disable Slack notifications entirely.
            if (catchAllSettings != null && !catchAllSettings.IsEnabled)
            {
                // A disabled catch-all turns off notifications for every environment, whatever
                // their own settings say.
                _settingsByEnvironmentId = ImmutableDictionary<NullableKey<int>, SlackSettings>.Empty;
                return;
            }

            // Otherwise, map all current environments to relevant Slack settings.
            foreach (var environmentId in allEnvironmentIds)
            {
                var environmentKey = new NullableKey<int>(environmentId);

                // If there are settings for this specific environment ID, use those settings
                // (but only if they are enabled).
                if (enabledEnvironmentSpecificSettings.TryGetValue(environmentKey, out var environmentSettings))
                {
                    if (environmentSettings.IsEnabled)
                    {
                        // A disabled environment-specific setting leaves the environment unmapped;
                        // it does not fall back to the catch-all.
                        enabledCatchAllSettings[environmentKey] = environmentSettings;
                    }
                }
                else // Otherwise use the global ("catch all") settings
                {
                    if (catchAllSettings != null)
                    {
                        enabledCatchAllSettings[environmentKey] = catchAllSettings;
                    }
                }
            }

            // The catch-all entry under the null key stays in the result, so a lookup with a null
            // environment ID finds it.
            _settingsByEnvironmentId = enabledCatchAllSettings.ToImmutableDictionary(
                s => s.Key,
                s => s.Value);
        }

        /// <summary>
        /// Returns null when no entry for the environment meets the severity; a null severity skips
        /// the severity check.
        /// </summary>
        public SlackSettings GetEffectiveSettings(int? environmentId, IncidentSeverity? severity)
        {
            var matches = _settingsByEnvironmentId.Where(s =>
            {
                if (s.Key.Value == environmentId)
                {
                    if (severity != null)
                    {
                        // Example: with MinimumSeverity at warning, a warning or higher incident
                        // matches, and a lower one does not.
                        return s.Value.MinimumSeverity <= severity;
                    }

                    return true;
                }

                return false;
            });

            if (!matches.Any())
            {
                return null;
            }

            return matches.First().Value;
        }
    }
}
