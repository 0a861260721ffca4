/*
 * Returns the system time unless a frozen UTC value is set, in which case UtcNow, Now and
 * TodayRange all read that value. Freeze sets the value and returns a FreezeHandle whose Bump and
 * Set move it; disposing any handle clears it. The frozen value lives on the instance, so freezing
 * Default affects every caller sharing it.
 */
using System;

namespace Seldavex.PowerTools;

/// <summary>
/// Simple abstraction on the system clock to facilitate testability.
/// </summary>
public class Clock : IClock
{
    public static Clock Default { get; } = new Clock();

    private DateTime? _frozenTimeUtc;

    public DateTime UtcNow => _frozenTimeUtc ?? DateTime.UtcNow;
    public DateTime Now => this.UtcNow.ToLocalTime();

    public DateRange TodayRange
    {
        get
        {
            var now = this.Now;
            var minTime = now.Date.EnsureUtcKind();
            var maxTime = now.FloorDateTime(TimeSpan.FromSeconds(1.0)).EnsureUtcKind();
            return new DateRange(minTime, maxTime);
        }
    }

    /// <summary>
    /// Freeze the clock to a specific time. To unfreeze it, dispose of the returned value.
    /// </summary>
    public FreezeHandle Freeze(DateTime time)
    {
        // An Unspecified kind is taken as UTC as it stands, and a Local kind is converted.
        _frozenTimeUtc = time.EnsureUtcKind();
        return new FreezeHandle(this);
    }

    private void Unfreeze()
    {
        _frozenTimeUtc = null;
    }

    public sealed class FreezeHandle : IDisposable
    {
        private readonly Clock _clock;

        internal FreezeHandle(Clock clock)
        {
            _clock = clock ?? throw new ArgumentNullException(nameof(clock));
        }

        /// <summary>
        /// After a Dispose has cleared the value, Bump starts from the system UTC time and freezes
        /// the clock again.
        /// </summary>
        public void Bump(TimeSpan span) => _clock._frozenTimeUtc = _clock._frozenTimeUtc.GetValueOrDefault(DateTime.UtcNow).Add(span);

        public void Set(DateTime time) => _clock._frozenTimeUtc = time.EnsureUtcKind();

        public void Dispose() => _clock.Unfreeze();
    }
}
