using System;
using System.Linq;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Configuration
{
    /// <summary>
    /// Stores a time of day as an offset from midnight.
    /// </summary>
    public readonly struct TimeOfDay : IEquatable<TimeOfDay>, IComparable<TimeOfDay>
    {
        /// <summary>
        /// default(TimeOfDay) skips the constructors and holds a zero offset, which is midnight.
        /// </summary>
        public TimeSpan OffsetFromMidnight { get; }

        /// <summary>
        /// Hour of the day on a 24-hour clock (0-23).
        /// </summary>
        public int Hour => OffsetFromMidnight.Hours;

        /// <summary>
        /// Minutes past the offset hour (0-59).
        /// </summary>
        public int Minute => OffsetFromMidnight.Minutes;

        /// <summary>
        /// Seconds past the offset minute (0-59).
        /// </summary>
        public int Second => OffsetFromMidnight.Seconds;

        /// <summary>
        /// Fractional seconds, offset Milliseconds.
        /// </summary>
        public int Millisecond => OffsetFromMidnight.Milliseconds;

        public TimeOfDay(TimeSpan offsetFromMidnight)
        {
            // The upper end of the range is exclusive, so 24:00 throws here.
            if (offsetFromMidnight.TotalHours >= 24)
            {
                throw new ArgumentOutOfRangeException(nameof(offsetFromMidnight), offsetFromMidnight, "Must be less than 24 hours.");
            }

            // Zero is accepted as midnight itself; negatives throw.
            if (offsetFromMidnight < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(offsetFromMidnight), offsetFromMidnight, "Must not be negative.");
            }

            this.OffsetFromMidnight = offsetFromMidnight;
        }

        public TimeOfDay(double millisecondsOffsetFromMidnight)
            : this(TimeSpan.FromMilliseconds(millisecondsOffsetFromMidnight))
        {
        }

        /// <summary>
        /// TimeSpan carries overflowing parts, so (0, 90, 0, 0) becomes 01:30 and (23, 59, 59,
        /// 1000) reaches 24:00 and throws.
        /// </summary>
        public TimeOfDay(int hour, int minute, int second, int millisecond)
            : this(new TimeSpan(0, hour, minute, second, millisecond))
        {
        }

        /// <summary>
        /// Equality, ordering and hashing all use the one offset, so equal values compare as 0 and
        /// hash alike.
        /// </summary>
        public bool Equals(TimeOfDay other) => other.OffsetFromMidnight == this.OffsetFromMidnight;

        public int CompareTo(TimeOfDay other) => this.OffsetFromMidnight.CompareTo(other.OffsetFromMidnight);

        public override bool Equals(object obj) => obj is TimeOfDay other && this.Equals(other);

        public override int GetHashCode() => this.OffsetFromMidnight.GetHashCode();

        public static bool operator ==(TimeOfDay left, TimeOfDay right) => left.Equals(right);

        public static bool operator !=(TimeOfDay left, TimeOfDay right) => !left.Equals(right);
    }
}
