namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Holds the values of settings.
	/// </summary>
	public interface ISettingValueContainer
	{
		/// <summary>
		/// Gets the value of the setting, or its default when no value is stored.
		/// </summary>
		T GetValue<T>(Setting<T> setting);

		/// <summary>
		/// Sets the value of the setting.
		/// </summary>
		void SetValue<T>(Setting<T> setting, T value);

		/// <summary>
		/// Gets the value of a setting whose type is not known to the caller.
		/// </summary>
		object GetValue(ISetting setting);

		/// <summary>
		/// Sets the value of a setting from a value of any type the setting accepts, such as text.
		/// </summary>
		void SetValue(ISetting setting, object value);
	}
}
