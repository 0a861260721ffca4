/*
 * Immutable retry settings: an attempt cap, a delay between attempts, an optional overall retry
 * time and a time-to-live flag. Callers start from None or Default and refine them through the
 * With methods. Each With method copies the current fields into a new instance with one field
 * replaced, so chaining never changes the original. Equality and hashing use all four fields.
 */
using System;

namespace Seldavex.PowerTools.Server.Configuration
{
    public struct RetryOptions: IEquatable<RetryOptions>
    {

        public readonly int?      MaxAttempts;    // How often the retry is allowed to reoccur.
        public readonly TimeSpan  Delay;          // The delay between attempts.
        /// <summary>
        /// Null means no overall retry time is set; both presets leave it null.
        /// </summary>
        public readonly TimeSpan? MaxRetryTime;
        public readonly bool      SetTimeToLive;

        /// <summary>
        /// None allows a single attempt, with no delay and no time to live.
        /// </summary>
        public static readonly RetryOptions None    = new RetryOptions(maxAttempts: 1   , delay: TimeSpan.Zero, maxRetryTime: null  , setTimeToLive: false);
        /// <summary>
        /// Default differs from None only by leaving MaxAttempts null and setting SetTimeToLive to
        /// true.
        /// </summary>
        public static readonly RetryOptions Default = new RetryOptions(maxAttempts: null, delay: TimeSpan.Zero, maxRetryTime: null, setTimeToLive: true);



        /// <summary>
        /// Private, so outside code builds values from the presets and the With methods.
        /// </summary>
        private RetryOptions(int? maxAttempts, TimeSpan delay, TimeSpan? maxRetryTime, bool setTimeToLive = true) {
            MaxAttempts = maxAttempts;
            Delay = delay;
            MaxRetryTime = maxRetryTime;
            SetTimeToLive = setTimeToLive;
        }

        public RetryOptions WithMaxAttempts(int? maxAttempts) => new RetryOptions(maxAttempts, Delay, MaxRetryTime, SetTimeToLive);
        public RetryOptions WithDelay(TimeSpan delay) => new RetryOptions(MaxAttempts, delay, MaxRetryTime, SetTimeToLive);
        public RetryOptions WithMaxRetryTime(TimeSpan? maxRetryTime) => new RetryOptions(MaxAttempts, Delay, maxRetryTime, SetTimeToLive);
        public RetryOptions WithTimeToLive(bool setTimeToLive) => new RetryOptions(MaxAttempts, Delay, MaxRetryTime, setTimeToLive);

        public static bool operator ==(RetryOptions left, RetryOptions right) {
            return left.Equals(right);
        }

        public static bool operator !=(RetryOptions left, RetryOptions right) {
            return !(left == right);
        }

        public override bool Equals(object obj) => obj is RetryOptions o && Equals(o);
        /// <summary>
        /// Nullable fields count as equal when both are null, so two null MaxAttempts values match.
        /// </summary>
        public bool Equals(RetryOptions o) => MaxAttempts == o.MaxAttempts && Delay.Equals(o.Delay) && MaxRetryTime.Equals(o.MaxRetryTime) && SetTimeToLive == o.SetTimeToLive;


        #region Hashcode
        public override int GetHashCode() {
            return HashCode.Combine(MaxAttempts, Delay, MaxRetryTime, SetTimeToLive);
        }
        #endregion Hashcode
    }
}
