namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Setting for boolean values.
	/// </summary>
	public class BooleanSetting : Setting<bool>
	{
		/// <summary>
		/// Constructs a new instance using the provided key and default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		public BooleanSetting(string key, bool defaultValue = false)
			: base(key, defaultValue)
		{
		}

		/// <inheritdoc />
		protected override bool Parse(string text)
		{
			// bool.Parse accepts only "true" or "false" in any case, with surrounding white space;
			// "1" or "yes" throws.
			return bool.Parse(text);
		}
	}
}
