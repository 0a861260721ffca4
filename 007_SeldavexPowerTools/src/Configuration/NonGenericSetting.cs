using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Base of all settings: a key and a default value.
	/// </summary>
	public abstract class Setting : ISetting
	{
		protected Setting(string key, object defaultValue)
		{
			if (string.IsNullOrWhiteSpace(key))
				throw new ArgumentException("A setting needs a key.", nameof(key));

			Key = key;
			DefaultValue = defaultValue;
		}

		/// <inheritdoc />
		public string Key { get; }

		/// <inheritdoc />
		public object DefaultValue { get; }

		/// <summary>
		/// Values are stored as they are, except enum values, which are stored by name.
		/// </summary>
		public virtual object Serialize(object value)
		{
			if (value is Enum enumValue)
				return enumValue.ToString();

			return value;
		}

		/// <inheritdoc />
		public abstract object Deserialize(object value);

		/// <inheritdoc />
		public abstract object DeserializeProperty(IDictionary<string, object> values);

		public override string ToString() => Key;
	}
}
