using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Setting for decimal values.
	/// </summary>
	public class DecimalSetting : Setting<decimal>
	{
		/// <summary>
		/// Constructs a new instance using the provided key and default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		public DecimalSetting(string key, decimal defaultValue = 0)
			: base(key, defaultValue)
		{
		}

		/// <inheritdoc />
		protected override decimal Parse(string text)
		{
			// Parsing uses PTCulture.Default so the decimal separator does not depend on the
			// machine's culture.
			return decimal.Parse(text, PTCulture.Default);
		}
	}
}
