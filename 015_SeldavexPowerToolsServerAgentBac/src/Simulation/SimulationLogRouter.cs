/*
 * Wraps a real log router for replaying recorded logs, so that each batch is released in time
 * order, at a chosen pace, and only once the coordinator reports that the sources have caught up.
 * RouteAsync walks the batch sorted by timestamp and, for each message, awaits
 * ISimulationCoordinator.WhenReady and then SimulationSpeedController.Delay. It then hands the
 * whole batch to the inner router and reports each message to SimulationProgress.
 * SimulationSpeedController keeps the timestamp and wall-clock time of the last message it let
 * through, under a lock, and sleeps just long enough to scale the recorded gap by the multiplier.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.Simulation
{
    /// <summary>
    /// Overriden log router for log simulation.
    /// Before routing a log message, waits until all sources are ready (i.e. have processed
    /// their corresponding lines up to the time of this message), and enforces the specified playback speed.
    /// </summary>
    public class SimulationLogRouter<TLogMessage> : ILogRouter<TLogMessage> where TLogMessage : ILogMessage
    {
        private readonly SimulationProgress _progress;
        private readonly SimulationSpeedController _speed;
        private readonly ISimulationCoordinator _coordinator;
        private readonly ILogRouter<TLogMessage> _innerRouter;

        public SimulationLogRouter(ISimulationCoordinator coordinator, ILogRouter<TLogMessage> innerRouter, SimulationSpeedController speed, SimulationProgress progress)
        {
            _progress = Guard.AgainstNull(progress, nameof(progress));
            _speed = Guard.AgainstNull(speed, nameof(speed));
            _coordinator = Guard.AgainstNull(coordinator, nameof(coordinator));
            _innerRouter = Guard.AgainstNull(innerRouter, nameof(innerRouter));
        }

        public async Task RouteAsync(IEnumerable<TLogMessage> messages, CancellationToken cancel)
        {
            // A null or empty batch returns without touching the coordinator, the speed controller
            // or progress.
            if (messages == null || !messages.Any())
                return; // Nothing to log

            // Sorting only drives the waiting; the inner router still receives the batch in its
            // original order.
            var orderedMessages = messages.OrderBy(m => m.TimestampUtc);
            foreach (var message in orderedMessages)
            {
                await _coordinator.WhenReady(message.Source, message.TimestampUtc, cancel);
                await _speed.Delay(message.TimestampUtc, cancel);
            }

            // Forwarded as one batch once the last message's wait has finished.
            await _innerRouter.RouteAsync(messages, cancel);

            foreach (var message in messages)
                _progress.NotifyLogMessagePublished(message.Source, message.TimestampUtc);
        }
    }

    /// <summary>
    /// Enforces the playback speed for the log simulation by waiting between log messages
    /// until it matches the speed multiplier.
    /// </summary>
    public class SimulationSpeedController
    {
        private readonly ILogger _logger;
        private readonly decimal _multiplier;
        private readonly object _sync = new object();

        /// <summary>
        /// Both stay null until the first Delay call finishes, so the first message is never
        /// delayed.
        /// </summary>
        private DateTime? _lastRoutedMessageTimestamp;
        private DateTime? _lastRoutedAt;

        public DateTime? MinMessageTimestamp { get; private set; }
        public DateTime? MaxMessageTimestamp { get; private set; }

        public SimulationSpeedController(decimal multiplier, ILogger logger)
        {
            _logger = Guard.AgainstNull(logger, nameof(logger));
            _multiplier = Guard.AgainstNumbersLessThanZero(multiplier, nameof(multiplier));
        }

        public async Task Delay(DateTime messageTimestamp, CancellationToken cancel)
        {
            DateTime? lastTimestamp;
            DateTime? lastAt;
            lock (_sync)
            {
                lastTimestamp = _lastRoutedMessageTimestamp;
                lastAt = _lastRoutedAt;
            }

            // A multiplier of 0 skips pacing entirely but still records the message below.
            if (lastTimestamp != null && lastAt != null && _multiplier > 0.0m)
            {
                // What's our delay in wall clock time from the last message?
                var delta = messageTimestamp - lastTimestamp.Value;
                // A timestamp earlier than the last one returns before the state update, so the
                // last routed timestamp and time keep their previous values.
                if (delta < TimeSpan.Zero)
                    return; // Return immediately if timestamps overlap

                var elapsed = Clock.Default.UtcNow - lastAt.Value;
                var deltaAdjusted = (decimal)delta.TotalSeconds / _multiplier;
                // Example: with multiplier 2, a 10 s gap between timestamps and 3 s already passed
                // since the last message, this gives 10 / 2 - 3 = 2 s of delay. Had 6 s passed,
                // the result would be negative and no wait would happen.
                var targetDelay = deltaAdjusted - (decimal)elapsed.TotalSeconds;
                if (targetDelay > 0.0m)
                {
                    var delay = TimeSpan.FromSeconds((double)targetDelay);
                    // Only waits longer than one second are logged.
                    if (_logger.IsEnabled(LogLevel.Information) && targetDelay > 1.0m)
                    {
                        _logger.LogInformation("Delaying for {delay} to fulfill delay between log messages timestamped {lastMessageTime} and {thisMessageTimestamp} UTC ({messageGap} gap). Estimated continuation at {estimatedCompletion} UTC.",
                            delay, lastTimestamp.Value, messageTimestamp, delta, Clock.Default.UtcNow + delay);
                    }

                    await Task.Delay(delay, cancel);
                }
            }

            lock (_sync)
            {
                _lastRoutedMessageTimestamp = messageTimestamp;
                MinMessageTimestamp = DateTimeHelper.Min(MinMessageTimestamp, messageTimestamp);
                MaxMessageTimestamp = DateTimeHelper.Max(MaxMessageTimestamp, messageTimestamp);
                _lastRoutedAt = Clock.Default.UtcNow;
            }
        }
    }
}
