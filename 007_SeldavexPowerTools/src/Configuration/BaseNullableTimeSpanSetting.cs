using System;
using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Configuration
{
#nullable enable

	/// <summary>
	/// Base class for any setting which represents a nullable <see cref="TimeSpan" />.
	/// </summary>
	public abstract class BaseNullableTimeSpanSetting : Setting<TimeSpan?>
	{
		/// <summary>
		/// Subclasses choose the unit; Resolve turns the parsed number into a TimeSpan and
		/// UnboxTimeSpan converts back to that number.
		/// </summary>
		protected abstract TimeSpan Resolve(double parsedValue);

		protected abstract double UnboxTimeSpan(TimeSpan value);

		/// <summary>
		/// Constructs a new instance using the provided key and default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		public BaseNullableTimeSpanSetting(string key, TimeSpan? defaultValue = default(TimeSpan?))
			: base(key, defaultValue)
		{
		}

		/// <inheritdoc />
		protected override TimeSpan? Parse(string text)
		{
			// An empty or missing text means no value, not a zero duration.
			if (string.IsNullOrEmpty(text))
				return null;

			// This throws on text that is not a number in PTCulture.Default.
			var duration = double.Parse(text, PTCulture.Default);
			return Resolve(duration);
		}

		/// <inheritdoc />
		public override object? Serialize(object? value)
		{
			if (value == null)
				return null;

			// A value that is not a TimeSpan is passed through unchanged.
			if (!(value is TimeSpan ts))
				return value;

			return UnboxTimeSpan(ts);
		}

		/// <inheritdoc />
		public override object? Serialize(TimeSpan? ts)
		{
			if (!ts.HasValue)
				return null;

			return UnboxTimeSpan(ts.Value);
		}
	}

#nullable restore
}
