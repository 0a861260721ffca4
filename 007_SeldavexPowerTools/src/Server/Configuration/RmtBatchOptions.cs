/*
 * Batching settings: the most messages in one batch, how long a batch may wait, and how many
 * batches may run at once. The constructor checks each argument through Guard and then runs
 * Validate, which links the time limit to the other two values. The With methods rebuild through
 * the same constructor, so every copy is checked again. Single is a preset of one message, one
 * millisecond and concurrency one.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Seldavex.PowerTools.Server.Configuration
{
    public partial struct RmtBatchOptions : IEquatable<RmtBatchOptions>
    {

        internal static readonly TimeSpan DefaultTimeLimit = TimeSpan.FromMilliseconds(500);
        internal static readonly int DefaultMessageLimit = 25;
        internal static readonly int DefaultConcurrency = 1;
        public static readonly RmtBatchOptions Single = new RmtBatchOptions(1, TimeSpan.FromMilliseconds(1), 1);

        public TimeSpan TimeLimit;
        public readonly int MessageLimit;
        public readonly int Concurrency;

        public RmtBatchOptions(int messageLimit, TimeSpan timeLimit, int concurrency = 1)
        {
            Guard.AgainstNumbersLessThanOrEqualToZero(messageLimit, nameof(messageLimit));
            Guard.AgainstArgumentInvalid(timeLimit < TimeSpan.Zero, nameof(timeLimit), "timeLimit must be >= TimeSpan.Zero.");
            Guard.AgainstNumbersLessThanOrEqualToZero(concurrency, nameof(concurrency));

            TimeLimit = timeLimit;
            MessageLimit = messageLimit;
            Concurrency = concurrency;
            Validate();
        }

        /// <summary>
        /// Each With method goes back through the constructor, so an invalid replacement value
        /// throws instead of yielding an unchecked copy.
        /// </summary>
        public RmtBatchOptions WithTimeLimit(TimeSpan timeLimit) => new RmtBatchOptions(MessageLimit, timeLimit, Concurrency);
        public RmtBatchOptions WithMessageLimit(int messageLimit) => new RmtBatchOptions(messageLimit, TimeLimit, Concurrency);
        public RmtBatchOptions WithConcurrency(int concurrency) => new RmtBatchOptions(MessageLimit, TimeLimit, concurrency);


        /// <summary>
        /// After the guards both counts are positive, so TimeLimit must end up greater than zero.
        /// For example, new RmtBatchOptions(25, TimeSpan.Zero) passes the guards but throws from
        /// the first check here.
        /// </summary>
        void Validate()
        {
            if (TimeLimit == TimeSpan.Zero)
            {
                if(MessageLimit > 0 || Concurrency > 0)
                    throw new ArgumentException($"TimeLimit must be > TimeSpan.Zero if MessageLimit or Concurrency are > 0.");
            }

            if (TimeLimit > TimeSpan.Zero)
            {
                if (MessageLimit == 0 || Concurrency == 0)
                    throw new ArgumentException($"TimeLimit must be TimeSpan.Zero if MessageLimit or Concurrency are 0.");
            }
        }

        public override bool Equals(object obj) => obj is RmtBatchOptions o && Equals(o);

        #region Hashcode
        public override int GetHashCode()
        {
            return HashCode.Combine(TimeLimit, MessageLimit, Concurrency);
        }

        /// <summary>
        /// Two nulls compare equal and a single null compares unequal. Otherwise Nullable.Equals
        /// unwraps to the Equals override above, which compares the fields.
        /// </summary>
        public static bool operator ==(RmtBatchOptions? left, RmtBatchOptions? right)
        {
            if(!left.HasValue && !right.HasValue) return true;
            if(!left.HasValue || !right.HasValue) return false;
            return (left.Equals(right));
        }
        #endregion Hashcode


        #region loggingFormat
        public override string ToString()
        {
            // Produces a log summary, e.g. "MessageLimit: 25, TimeLimit: 00:00:00.5000000,
            // Concurrency: 1".
            return $"{nameof(MessageLimit)}: {MessageLimit}, {nameof(TimeLimit)}: {TimeLimit}, {nameof(Concurrency)}: {Concurrency}";
        }
        #endregion loggingFormat

    }
}
