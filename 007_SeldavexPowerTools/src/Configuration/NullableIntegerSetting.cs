using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// A strongly-typed setting that holds an integer number or nothing.
	/// </summary>
	public class NullableIntegerSetting : Setting<int?>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NullableIntegerSetting" /> class.
		/// </summary>
		/// <param name="key">The setting key.</param>
		/// <param name="defaultValue">The default setting value.</param>
		public NullableIntegerSetting(string key, int? defaultValue = null)
			: base(key, defaultValue)
		{
		}

		/// <inheritdoc />
		protected override int? Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
				return null;

			return int.Parse(text, PTCulture.Default);
		}
	}
}
