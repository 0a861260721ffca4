/*
 * Wraps the Npgsql retrying execution strategy to widen which errors are retried and to log retry
 * progress. Each instance gets one ID, pushed into the Serilog log context around every Execute
 * call so related entries can be linked. _retryCount is reset on the first attempt and incremented
 * on each retry. The logging methods use that count to report a retry, a final failure, or success
 * after retries to both the application logger and EF's logger.
 */
namespace Seldavex.PowerTools.Server.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Storage;
    using Microsoft.Extensions.Logging;
    using Npgsql.EntityFrameworkCore.PostgreSQL;
    using Serilog.Context;
    using Seldavex.PowerTools.Server.Common;

    public class PostgresExecutionStrategy : NpgsqlRetryingExecutionStrategy
    {
        /// <summary>
        /// Holds the application logger and, when present, EF's own diagnostics logger; each
        /// message is written to every entry.
        /// </summary>
        private readonly IReadOnlyList<ILogger> _loggers;
        private readonly ILogger _appLogger;

        private int _retryCount;
        /// <summary>
        /// Fixed for the strategy instance, so all attempts of one execution share the same ID in
        /// the logs.
        /// </summary>
        private readonly Guid _executionId = Guid.NewGuid();

        public PostgresExecutionStrategy(ExecutionStrategyDependencies dependencies, ILogger logger) : base(dependencies)
        {
            _appLogger = Guard.AgainstNull(logger, nameof(logger));

            var loggers = new List<ILogger>() { _appLogger };
            var efLogger = dependencies.Logger?.Logger;
            if (efLogger != null)
            {
                loggers.Add(efLogger);
            }
            _loggers = loggers;
        }

        public override TResult Execute<TState, TResult>(TState state, Func<DbContext, TState, TResult> operation, Func<DbContext, TState, ExecutionResult<TResult>> verifySucceeded)
        {
            using (LogContext.PushProperty("EFExecutionStrategyId", _executionId))
            {
                var result = base.Execute(state, operation, verifySucceeded);
                // Success is logged only when at least one retry occurred; first-try successes
                // stay silent.
                if (_retryCount > 0)
                {
                    LogSuccess();
                }

                return result;
            }
        }

        /// <summary>
        /// This mirrors Execute so that async operations get the same log context and success
        /// logging.
        /// </summary>
        public override async Task<TResult> ExecuteAsync<TState, TResult>(TState state, Func<DbContext, TState, CancellationToken, Task<TResult>> operation, Func<DbContext, TState, CancellationToken, Task<ExecutionResult<TResult>>> verifySucceeded, CancellationToken cancellationToken = new CancellationToken())
        {
            using (LogContext.PushProperty("EFExecutionStrategyId", _executionId))
            {
                var result = await base.ExecuteAsync(state, operation, verifySucceeded, cancellationToken);
                if (_retryCount > 0)
                {
                    LogSuccess();
                }

                return result;
            }
        }

        protected override void OnFirstExecution()
        {
            // Resetting here keeps counts from a previous Execute on the same instance out of the
            // current one.
            _retryCount = 0;
            base.OnFirstExecution();
        }

        protected override void OnRetry()
        {
            _retryCount++;

            // The retry is logged only when the base class has recorded an exception, because
            // LogRetry reads the last one.
            if (ExceptionsEncountered?.Any() == true)
            {
                LogRetry();
            }

            base.OnRetry();
        }

        protected override bool ShouldRetryOn(Exception exception)
        {
            // Deadlocks and "relation with OID does not exist" errors are retried in addition to
            // the transient errors the base class accepts.
            var shouldRetryOn = base.ShouldRetryOn(exception) || exception?.IsDeadlockException() == true || exception?.IsRelationWithOidDoesNotExistException() == true;
            // An error that is not retried after earlier retries means the operation finally
            // failed. On the first attempt nothing is logged here, and the exception simply
            // propagates.
            if (!shouldRetryOn && _retryCount > 0)
            {
                LogFailure(exception);
            }

            return shouldRetryOn;
        }

        protected override TimeSpan? GetNextDelay(Exception lastException)
        {
            var result = base.GetNextDelay(lastException);
            // The base class returns null when no further retry will be made, so a null with prior
            // retries is a final failure.
            if (result == null && _retryCount > 0)
            {
                LogFailure(lastException);
            }

            return result;
        }

        private void LogFailure(Exception exception)
        {
            // This picks the wording: a count of 1 gives "after 1 retry", and 3 gives "after 3
            // retries".
            var next = _retryCount == 1 ? "retry" : "retries";
            foreach (var logger in _loggers)
            {
                logger?.LogWarning(PTEventId.EntityFrameworkExecutionStrategyFailedAfterRetry, exception, "{ExecutionStrategy} with ID {Id} failed after {RetryCount} " + next + ".",
                    GetType().Name, _executionId, _retryCount);
            }
        }

        private void LogSuccess()
        {
            var next = _retryCount == 1 ? "retry" : "retries";
            foreach (var logger in _loggers)
            {
                logger?.LogInformation(PTEventId.EntityFrameworkExecutionStrategySucceededAfterRetry, "{ExecutionStrategy} with ID {Id} succeeded after {RetryCount} " + next + ".",
                    GetType().Name, _executionId, _retryCount);
            }
        }

        private void LogRetry()
        {
            foreach (var logger in _loggers)
            {
                // Only the most recent exception is attached, and MaxRetryCount comes from the
                // base strategy's configuration.
                logger?.LogInformation(PTEventId.EntityFrameworkExecutionStrategyRetry, ExceptionsEncountered.Last(), "{ExecutionStrategy} with ID {Id} retrying after exception(s). Retry {RetryCount} of {MaxRetryCount}.",
                    GetType().Name, _executionId, _retryCount, MaxRetryCount);
            }
        }
    }
}
