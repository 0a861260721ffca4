/*
 * Decorates another router by dropping messages whose UTC timestamp lies outside IncludedDateRange
 * before passing the rest on. Leaving the range Empty turns filtering off, and every message is
 * forwarded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.LogMonitoring
{
    public sealed class TimestampFilteringLogRouter<TLogMessage>
        : ILogRouter<TLogMessage>
        where TLogMessage : ILogMessage
    {
        private readonly ILogRouter<TLogMessage> _innerRouter;

        public DateTimeOffsetRange IncludedDateRange { get; set; } = DateTimeOffsetRange.Empty;

        public TimestampFilteringLogRouter(ILogRouter<TLogMessage> innerRouter)
        {
            this._innerRouter = Guard.AgainstNull(innerRouter, nameof(innerRouter));
        }

        public Task RouteAsync(IEnumerable<TLogMessage> messages, CancellationToken cancel)
        {
            if (this.IncludedDateRange != DateTimeOffsetRange.Empty)
            {
                // This query is lazy and bound to the original sequence, so Except and Any below
                // each run it again. Null messages never count as discards, so they pass through.
                var discards = messages.Where(m => m != null && !this.IncludedDateRange.Contains(m.TimestampUtc));

                // Except also yields each remaining message only once. The kept messages are listed
                // now, as a router further on may shift their times.
                messages = messages.Except(discards).ToList();
                // The inner router is skipped only when filtering removed every message. An input
                // that was already empty is still forwarded as an empty list.
                if (discards.Any() && !messages.Any())
                {
                    return Task.CompletedTask;
                }
            }

            return this._innerRouter.RouteAsync(messages, cancel);
        }
    }
}
