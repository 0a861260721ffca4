/*
 * Parses setting text into the enum by member name or numeric value, ignoring letter case.
 */
using System;

namespace Seldavex.PowerTools.Configuration
{
	public class EnumSetting<TEnum> : Setting<TEnum> where TEnum : struct
	{
		public EnumSetting(string key, TEnum defaultValue)
			: base(key, defaultValue)
		{
		}

		protected override TEnum Parse(string text)
		{
			return (TEnum)Enum.Parse(typeof(TEnum), text, true);
		}
	}
}
