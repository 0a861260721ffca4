using System;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Setting for a <see cref="TimeSpan" /> kept as a number of milliseconds.
	/// </summary>
	public class MillisecondTimespanSetting : BaseTimespanSetting
	{
		/// <summary>
		/// Constructs a new instance using the provided key and default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		public MillisecondTimespanSetting(string key, TimeSpan defaultValue = default(TimeSpan))
			: base(key, defaultValue)
		{
		}

		protected override TimeSpan Resolve(double parsedValue) => TimeSpan.FromMilliseconds(parsedValue);

		protected override double UnboxTimeSpan(TimeSpan value) => value.TotalMilliseconds;
	}
}
