namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Setting for boolean values that may be left unset.
	/// </summary>
	public class NullableBooleanSetting : Setting<bool?>
	{
		/// <summary>
		/// Constructs a new instance using the provided key and default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		public NullableBooleanSetting(string key, bool? defaultValue = null)
			: base(key, defaultValue)
		{
		}

		/// <inheritdoc />
		protected override bool? Parse(string text)
		{
			// Empty text means unset; anything else must be "true" or "false".
			if (string.IsNullOrWhiteSpace(text))
				return null;

			return bool.Parse(text);
		}
	}
}
