using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration.ChangeDetection;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;

namespace Seldavex.PowerTools.Configuration
{
	public abstract class EnvironmentSettingValueContainer : SettingValueContainer, IOverridableSettingValueContainer, IDisposable
	{
		private const string PREFIX = "environments:";

		private readonly IBootstrappableLogger<EnvironmentSettingValueContainer> _logger;
		private ISettingValueLevel _currentLevel;

		protected EnvironmentSettingValueContainer(ISettingValueStore store, IBootstrappableLoggerFactory loggerFactory, IConfigChangeEventNotifier configChangeEventNotifier = null)
			: base(store, null, loggerFactory, configChangeEventNotifier)
		{
			_logger = loggerFactory.CreateBootstrappableLogger<EnvironmentSettingValueContainer>();
		}

		protected virtual void ValuesOverridden()
		{
		}

		/// <summary>
		/// With no current level there is no prefix, so plain keys are used.
		/// </summary>
		protected override string KeyPrefix => (_currentLevel != null)
			? $"{PREFIX}{_currentLevel?.Key}"
			: null;

		protected override void OnConfigChanged()
		{
			base.OnConfigChanged();

			// After a reload the active override must be applied again, or the base values would
			// replace it.
			if (_currentLevel != null)
			{
				OverrideValuesInner(_currentLevel);
			}
		}

		/// <inheritdoc />
		public bool HasOverride(ISettingValueLevel level, string key)
		{
#pragma warning disable CA2250 // Use 'string.Contains(char)' instead of 'string.Contains(string)' with a single character 
			var overrideKeyPrefix = $"{PREFIX}{level.Key}:{key}";
#pragma warning restore CA2250 // Use 'string.Contains(char)' instead of 'string.Contains(string)' with a single character 
			// This is a prefix test, so nested keys under the key also count as an override.
			return SerializedValues.Any(v => v.Key.StartsWith(overrideKeyPrefix, StringComparison.OrdinalIgnoreCase));
		}

		public void RemoveOverride(ISettingValueLevel level, string key)
		{
			if (level == null)
				return;

			var keyPrefix = $"{PREFIX}{level.Key}:{key}";
			_logger.LogDebug("{member}: Removing values with key prefix {prefix}", nameof(RemoveOverride), keyPrefix);

			foreach (var pair in ValueStore.LoadValues())
			{
				if (pair.Key.Equals(keyPrefix, StringComparison.OrdinalIgnoreCase)
					|| pair.Key.StartsWith(keyPrefix + ":", StringComparison.OrdinalIgnoreCase))
				{
					RemoveValue(pair.Key);
				}
			}

			// this is needed if RemoveOverride is called but OverrideValues is not called, otherwise we want this to be cleared in OverrideValues
			RemoveValue(keyPrefix);

			// Clearing the level that is active also clears the current level, so no override is
			// reapplied.
			if (string.Equals(level.Key, _currentLevel?.Key, StringComparison.OrdinalIgnoreCase))
			{
				_currentLevel = null;
			}

			LoadFromStore();
			ValuesOverridden();
		}

		public void OverrideValues(ISettingValueLevel level)
		{
			// Passing the same level object again does nothing; an equal level that is a different
			// object is applied again.
			if (level == null || ReferenceEquals(level, _currentLevel))
				return;

			//Make sure we clear out the values from before
			if (_currentLevel != null)
			{
				// Reloading from the store first drops the previous level's overrides before the
				// new ones go on.
				LoadFromStore();
			}

			OverrideValuesInner(level);

			// The current level is set only after the inner override succeeds.
			_currentLevel = level;
			ValuesOverridden();
		}

		private void OverrideValuesInner(ISettingValueLevel level)
		{
			var keyPrefix = $"{PREFIX}{level?.Key}";

			_logger.LogDebug("{member}: Loading values with key prefix {prefix}", nameof(OverrideValues), keyPrefix);

			var serializedPairs = ValueStore.LoadValues(keyPrefix);
			var handledKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			foreach (var pair in serializedPairs)
			{
				// When configuration change is actually triggered to re-evaluate first before the environment container, we see DeserializedValues contains the new key. So until
				// the misordering is fixed the reload will not fail but have the "new" item in both serialized and deserialized lists which results in exception with the above code.
				if (DeserializedValues.ContainsKey(pair.Key))
				{
					DeserializedValues.Remove(pair.Key);
				}
				else
				{
					// A colon followed by digits marks an indexed entry; all entries under the
					// part before it are cleared once, so stale indexes from the base values do
					// not remain.
					var match = Regex.Match(pair.Key, @"\:\d+");
					if (match.Success)
					{
						//Added due to multi node scheduling
						var objectKey = pair.Key.Substring(0, pair.Key.IndexOf(match.Value, StringComparison.OrdinalIgnoreCase));
						//Only need to clear the deserialized and serialized objects once per objectKey
						if (handledKeys.Add(objectKey))
						{
							DeserializedValues.Remove(objectKey);
							// Example: for "environments:prod:jobs:0:name", every serialized key
							// starting with "environments:prod:jobs" is removed once before the
							// new entries are stored.
							var remaining = SerializedValues.Where(skvp => skvp.Key.StartsWith(objectKey, StringComparison.OrdinalIgnoreCase)).ToList();
							foreach (var rem in remaining)
							{
								((ICollection<KeyValuePair<string, object>>)SerializedValues).Remove(rem);
							}
						}
					}
				}

				SerializedValues[pair.Key] = pair.Value;
			}
		}
	}
}
