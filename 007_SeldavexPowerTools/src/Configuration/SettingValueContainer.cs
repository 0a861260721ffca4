using System;
using System.Collections.Generic;
using System.Globalization;
using Seldavex.PowerTools.Configuration.ChangeDetection;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Holds setting values read from an <see cref="ISettingValueStore" />. Values are kept in their
	/// stored (text) form and parsed by their setting on first read; writes go to the store, which
	/// keeps them until it is saved.
	/// </summary>
	public abstract class SettingValueContainer : ISettingValueContainer, IDisposable
	{
		private readonly SettingValueContainer _parent;
		private readonly IConfigChangeEventNotifier _configChangeEventNotifier;
		private readonly object _sync = new object();

		protected SettingValueContainer(ISettingValueStore store, SettingValueContainer parent, IBootstrappableLoggerFactory loggerFactory, IConfigChangeEventNotifier configChangeEventNotifier)
		{
			ValueStore = store ?? throw new ArgumentNullException(nameof(store));
			_parent = parent;
			_configChangeEventNotifier = configChangeEventNotifier;

			SerializedValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			DeserializedValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

			LoadFromStore();

			if (_configChangeEventNotifier != null)
			{
				_configChangeEventNotifier.ConfigChanged += ConfigChangeEventNotifier_ConfigChanged;
			}
		}

		protected ISettingValueStore ValueStore { get; }

		/// <summary>
		/// Stored values by key, as read from the store (with any active override applied).
		/// </summary>
		protected IDictionary<string, object> SerializedValues { get; }

		/// <summary>
		/// Values already parsed by their setting, by key.
		/// </summary>
		protected IDictionary<string, object> DeserializedValues { get; }

		/// <summary>
		/// When set, written values are stored under "{KeyPrefix}:{key}" as well.
		/// </summary>
		protected virtual string KeyPrefix => null;

		/// <summary>
		/// Drops all held values and reads them again from the store.
		/// </summary>
		protected void LoadFromStore()
		{
			lock (_sync)
			{
				SerializedValues.Clear();
				DeserializedValues.Clear();

				foreach (var pair in ValueStore.LoadValues())
				{
					SerializedValues[pair.Key] = pair.Value;
				}
			}
		}

		/// <summary>
		/// Removes the value stored under the full key.
		/// </summary>
		protected void RemoveValue(string key)
		{
			lock (_sync)
			{
				SerializedValues.Remove(key);
				DeserializedValues.Remove(key);
				ValueStore.RemoveValue(key);
			}
		}

		/// <summary>
		/// Called when the stored configuration changed; reloads the values.
		/// </summary>
		protected virtual void OnConfigChanged()
		{
			LoadFromStore();
		}

		/// <inheritdoc />
		public T GetValue<T>(Setting<T> setting)
		{
			var value = GetValue((ISetting)setting);
			return value == null ? default(T) : (T)value;
		}

		/// <inheritdoc />
		public void SetValue<T>(Setting<T> setting, T value)
		{
			if (setting == null)
				throw new ArgumentNullException(nameof(setting));

			SetSerializedValue(setting.Key, setting.Serialize(value));
		}

		/// <inheritdoc />
		public object GetValue(ISetting setting)
		{
			if (setting == null)
				throw new ArgumentNullException(nameof(setting));

			lock (_sync)
			{
				if (DeserializedValues.TryGetValue(setting.Key, out var cached))
					return cached;

				// A key this container does not hold is read from the parent, if there is one.
				if (_parent != null && !SerializedValues.ContainsKey(setting.Key))
					return _parent.GetValue(setting);

				var value = setting.DeserializeProperty(SerializedValues);
				DeserializedValues[setting.Key] = value;
				return value;
			}
		}

		/// <inheritdoc />
		public void SetValue(ISetting setting, object value)
		{
			if (setting == null)
				throw new ArgumentNullException(nameof(setting));

			// Untyped values (such as text from the command line) must be readable by the setting
			// before they are stored.
			var serialized = setting.Serialize(value);
			setting.Deserialize(ToStoredText(serialized));

			SetSerializedValue(setting.Key, serialized);
		}

		private void SetSerializedValue(string key, object serialized)
		{
			var text = ToStoredText(serialized);

			lock (_sync)
			{
				// The value is parsed again on the next read, the same way as a loaded one.
				DeserializedValues.Remove(key);
				SerializedValues[key] = text;

				var prefix = KeyPrefix;
				if (string.IsNullOrEmpty(prefix))
				{
					ValueStore.SetValue(key, text);
				}
				else
				{
					var prefixedKey = $"{prefix}:{key}";
					SerializedValues[prefixedKey] = text;
					ValueStore.SetValue(prefixedKey, text);
				}
			}
		}

		/// <summary>
		/// Stored values are text, written with the invariant culture, so that a value set here
		/// reads back the same as one loaded from the file.
		/// </summary>
		internal static string ToStoredText(object value)
		{
			switch (value)
			{
				case null:
					return null;
				case string text:
					return text;
				case bool boolean:
					return boolean ? "true" : "false";
				case double number:
					return number.ToString("R", CultureInfo.InvariantCulture);
				case IFormattable formattable:
					return formattable.ToString(null, CultureInfo.InvariantCulture);
				default:
					return value.ToString();
			}
		}

		private void ConfigChangeEventNotifier_ConfigChanged(object sender, EventArgs e)
		{
			lock (_sync)
			{
				OnConfigChanged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && _configChangeEventNotifier != null)
			{
				_configChangeEventNotifier.ConfigChanged -= ConfigChangeEventNotifier_ConfigChanged;
			}
		}
	}
}
