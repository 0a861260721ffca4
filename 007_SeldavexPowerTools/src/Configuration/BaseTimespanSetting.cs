using System;
using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Configuration
{
#nullable enable

	/// <summary>
	/// Base class for any setting which represents a <see cref="TimeSpan" />.
	/// </summary>
	public abstract class BaseTimespanSetting : Setting<TimeSpan>
	{
		protected abstract TimeSpan Resolve(double parsedValue);

		protected abstract double UnboxTimeSpan(TimeSpan value);

		/// <summary>
		/// Constructs a new instance using the provided key and default value.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		public BaseTimespanSetting(string key, TimeSpan defaultValue = default(TimeSpan))
			: base(key, defaultValue)
		{
		}

		/// <inheritdoc />
		protected override TimeSpan Parse(string text)
		{
			// Unlike the nullable version, empty text is not handled here, so double.Parse fails
			// on it.
			var duration = double.Parse(text, PTCulture.Default);
			return Resolve(duration);
		}

		/// <inheritdoc />
		public override object? Serialize(object? value)
		{
			// A null value is rejected here rather than serialized as null.
			Guard.AgainstNull(value, nameof(value));

			if (!(value is TimeSpan ts))
				return value;

			return UnboxTimeSpan(ts);
		}

		/// <inheritdoc />
		public override object? Serialize(TimeSpan ts)
		{
			return UnboxTimeSpan(ts);
		}
	}

#nullable restore
}
