/*
 * Decorates another router by shifting each message's timestamp by TimestampOffset, then passing
 * the same messages on. The offset is settable, so it can change between calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Linq;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
    public sealed class TimestampAdjustingLogRouter<TLogMessage> : ILogRouter<TLogMessage>
        where TLogMessage : ILogMessage
    {
        private readonly ILogRouter<TLogMessage> _innerRouter;

        public TimeSpan TimestampOffset { get; set; } = TimeSpan.Zero;

        public TimestampAdjustingLogRouter(ILogRouter<TLogMessage> innerRouter)
        {
            this._innerRouter = Guard.AgainstNull(innerRouter, nameof(innerRouter));
        }

        public Task RouteAsync(IEnumerable<TLogMessage> messages, CancellationToken cancel)
        {
            // With a zero offset the messages are not walked at all.
            if (this.TimestampOffset != TimeSpan.Zero)
            {
                messages.ForAll(this.AddTimestampOffset);
            }

            return this._innerRouter.RouteAsync(messages, cancel);
        }

        /// <summary>
        /// Null entries are skipped here but are still passed to the inner router.
        /// </summary>
        private void AddTimestampOffset(TLogMessage msg) => msg?.AddTimestampOffset(this.TimestampOffset);
    }
}
