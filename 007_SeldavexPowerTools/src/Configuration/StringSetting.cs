namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Setting for string values.
	/// </summary>
	public class StringSetting : Setting<string>
	{
		/// <summary>
		/// Constructs a new instance using the provided key and default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		public StringSetting(string key, string defaultValue = null)
			: base(key, defaultValue)
		{
		}

		/// <inheritdoc />
		protected override string Parse(string text)
		{
			return text;
		}
	}
}
