using System;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Setting for enum values that may be left unset.
	/// </summary>
	public class NullableEnumSetting<TEnum> : Setting<TEnum?> where TEnum : struct
	{
		public NullableEnumSetting(string key, TEnum? defaultValue = null)
			: base(key, defaultValue)
		{
		}

		protected override TEnum? Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
				return null;

			return (TEnum)Enum.Parse(typeof(TEnum), text, true);
		}
	}
}
