using System;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Setting for <see cref="Guid" /> values.
	/// </summary>
	public class GuidSetting : Setting<Guid>
	{
		/// <summary>
		/// Constructs a new instance using the provided key.
		/// </summary>
		/// <param name="key">Key.</param>
		public GuidSetting(string key)
			: base(key, Guid.Empty)
		{
		}

		/// <summary>
		/// Constructs a new instance using the provided key and default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		public GuidSetting(string key, Guid defaultValue)
			: base(key, defaultValue)
		{
		}

		/// <inheritdoc />
		protected override Guid Parse(string text)
		{
			// Guid.Parse throws on malformed text rather than returning Guid.Empty.
			return Guid.Parse(text);
		}
	}
}
