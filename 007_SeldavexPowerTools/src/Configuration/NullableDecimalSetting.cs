using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Setting for decimal values that may be left unset.
	/// </summary>
	public class NullableDecimalSetting : Setting<decimal?>
	{
		/// <summary>
		/// Constructs a new instance using the provided key and default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		public NullableDecimalSetting(string key, decimal? defaultValue = null)
			: base(key, defaultValue)
		{
		}

		/// <inheritdoc />
		protected override decimal? Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
				return null;

			return decimal.Parse(text, PTCulture.Default);
		}
	}
}
