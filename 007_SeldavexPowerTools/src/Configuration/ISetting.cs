using System.Collections.Generic;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// A setting kept under a key in the configuration file, independent of its value type.
	/// </summary>
	public interface ISetting
	{
		/// <summary>
		/// Colon-separated key, for example "server:https:enforce".
		/// </summary>
		string Key { get; }

		object DefaultValue { get; }

		/// <summary>
		/// Turns a value into the form kept in the configuration file.
		/// </summary>
		object Serialize(object value);

		/// <summary>
		/// Turns a stored value (or its text) back into the setting's value type.
		/// </summary>
		object Deserialize(object value);

		/// <summary>
		/// Reads this setting from a set of stored values, falling back to the default.
		/// </summary>
		object DeserializeProperty(IDictionary<string, object> values);
	}

	/// <summary>
	/// A setting whose value has the type <typeparamref name="T" />.
	/// </summary>
	public interface ISetting<T> : ISetting
	{
		new T DefaultValue { get; }

		object Serialize(T value);
	}
}
