/*
 * Provides the base for an Entity Framework session: subclasses supply the connection, change
 * tracker, transaction creation, context save and cleanup, while this class adds transaction
 * tracking, save notifications and raw ADO.NET command execution. SaveChangesAsync detects
 * changes, raises Saving, snapshots added, modified and deleted entities for each entity event
 * that has handlers, calls SaveContextAsync, then raises those events and Saved. Every command
 * helper goes through RunDbCommandAsync, which runs the command on its own connection through
 * UseOpenConnectionAsync, opening it only when needed and logging database errors. The session
 * keeps one transaction reference, cleared when that transaction is disposed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Data.EntityFramework
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1063:Implement IDisposable Correctly", Justification = "The standard method is being implemented.")]
    public abstract class EntityFrameworkBaseSession : ISession
    {
        #region Fields

        /// <summary>
        /// The most recent transaction from BeginTransaction; a later call replaces the reference
        /// without disposing the earlier transaction, and only the referenced one is disposed with
        /// the session.
        /// </summary>
        private ITransaction? _openTransaction;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityFrameworkBaseSession"/> class.
        /// </summary>
        protected EntityFrameworkBaseSession(IDatabaseConnectionInfo connInfo, ILogger logger)
        {
            Id = Guid.NewGuid();
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
            ConnectionInfo = connInfo ?? throw new ArgumentNullException(nameof(connInfo));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the unique ID of this session.
        /// </summary>
        /// <value>The unique ID of this session.</value>
        public Guid Id { get; }

        public IDatabaseConnectionInfo ConnectionInfo { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value>A value indicating whether this instance is disposed.</value>
        public bool IsDisposed { get; private set; }

        protected ILogger Logger { get; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when this <see cref="ISession"/> is disposed.
        /// </summary>
        public event SessionDisposedEventHandler? Disposed;

        /// <summary>
        /// Occurs before modifications to this <see cref="ISession"/> are saved.
        /// </summary>
        public event SessionSavingEventHandler? Saving;

        /// <summary>
        /// Occurs after modifications to this <see cref="ISession"/> are saved.
        /// </summary>
        public event SessionSavedEventHandler? Saved;

        public event SessionEntityModificationsSaved? EntityModificationsSaved;

        public event SessionEntityCreationsSaved? EntityCreationsSaved;

        public event SessionEntityDeletionsSaved? EntityDeletionsSaved;

        #endregion

        #region Begin/Commit/Rollback

        protected void CheckDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(nameof(EntityFrameworkBaseSession));
            }
        }

        /// <summary>
        /// Begins the transaction.
        /// </summary>
        /// <param name="isolationLevel">The isolation level.</param>
        /// <returns>ITransaction.</returns>
        public ITransaction BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            CheckDisposed();

            // Create our transaction.
            _openTransaction = CreateTransaction(isolationLevel);
            // Subscribing lets the session drop its reference once the caller disposes the
            // transaction, so the session's Dispose does not dispose it a second time.
            _openTransaction.Disposed += OnTransactionDisposed;

            return _openTransaction;
        }

        protected abstract ITransaction CreateTransaction(IsolationLevel isolationLevel);

        protected void OnTransactionDisposed(ITransaction disposedTransaction)
        {
            if (disposedTransaction is null)
            {
                throw new ArgumentNullException(nameof(disposedTransaction));
            }

            // Do nothing with this since the transaction is already dead.
            if (_openTransaction == disposedTransaction)
            {
                // Only the current transaction clears the field; disposing an older, replaced
                // transaction leaves the newer reference in place.
                _openTransaction = null;
            }
        }

        /// <summary>
        /// Saves any changes made to the tracked entities.
        /// </summary>
        public async Task SaveChangesAsync(CancellationToken cancel)
        {
            // Shared by both background delegates; each array stays null unless its event had a
            // handler when the snapshot ran, and a null array means that event is not raised even
            // if a handler is added later.
            object[]? modifiedEntities = null;
            object[]? createdEntities = null;
            object[]? deletedEntities = null;

            // Detection, the Saving handlers and the snapshots run on a thread-pool thread; if
            // cancel is already signalled the delegate never starts and the await throws.
            await Task.Run(() =>
            {
                CheckDisposed();

                // Detect any changes for all tracked entities.
                var changeTracker = GetChangeTracker();
                // Skipped when automatic detection is off, for example inside a
                // BeginManualChangeTracking scope, so entry states are used as they stand.
                if (changeTracker.AutoDetectChangesEnabled)
                {
                    changeTracker.DetectChanges();
                }

                // Let any subscribers know that the session is about to save changes.
                Saving?.Invoke(this);

                // Snapshots are taken before SaveContextAsync because saving an EF context moves
                // added and modified entries to Unchanged and detaches deleted ones, after which
                // these states could no longer be queried.
                if (EntityModificationsSaved is not null)
                {
                    modifiedEntities = changeTracker.Entries().Where(e => e.State == EntityState.Modified).Select(x => x.Entity).ToArray();
                }

                if (EntityCreationsSaved is not null)
                {
                    // Gather any entites that are created.
                    createdEntities = changeTracker.Entries().Where(e => e.State == EntityState.Added).Select(x => x.Entity).ToArray();
                }

                if (EntityDeletionsSaved is not null)
                {
                    // Gather any entities that are marked for deletion.
                    deletedEntities = changeTracker.Entries().Where(e => e.State == EntityState.Deleted).Select(x => x.Entity).ToArray();
                }
            }, cancel);
            // Cancellation signalled while the first delegate ran is caught here, before anything
            // is saved; the same check after the save stops the notifications but cannot undo the
            // save.
            cancel.ThrowIfCancellationRequested();

            await SaveContextAsync(cancel);
            cancel.ThrowIfCancellationRequested();

            // Notifications follow only a successful save; if SaveContextAsync throws, neither the
            // entity events nor Saved fire, although Saving already has. Empty arrays are skipped,
            // so a save with three added entities and nothing else raises EntityCreationsSaved
            // with those three, then Saved.
            await Task.Run(() =>
            {
                // Let any subscribers know that we saved whatever they want to know about.
                if (EntityModificationsSaved is not null && modifiedEntities is not null && modifiedEntities.Length > 0)
                {
                    EntityModificationsSaved.Invoke(this, modifiedEntities);
                }

                if (EntityCreationsSaved is not null && createdEntities is not null && createdEntities.Length > 0)
                {
                    EntityCreationsSaved.Invoke(this, createdEntities);
                }

                if (EntityDeletionsSaved is not null && deletedEntities is not null && deletedEntities.Length > 0)
                {
                    EntityDeletionsSaved.Invoke(this, deletedEntities);
                }

                Saved?.Invoke(this);
            }, cancel);
        }

        protected abstract Task SaveContextAsync(CancellationToken cancel);

        #endregion

        #region Dispose

        /// <summary>
        /// Runs its action at most once when the action succeeds; _disposed is set after the call,
        /// so if the action throws, a later Dispose tries it again.
        /// </summary>
        private class DisposalAction : IDisposable
        {
            private readonly Action? _action;
            private bool _disposed;

            public DisposalAction(Action? action)
            {
                _action = action;
            }

            public void Dispose()
            {
                if (_disposed)
                {
                    return;
                }

                _action?.Invoke();
                _disposed = true;
            }
        }

        /// <summary>
        /// Turns off automatic change detection until the returned object is disposed, then
        /// restores the value seen on entry. Nested scopes must be disposed innermost first: with
        /// detection on, disposing an outer scope before its inner one restores true, and the inner
        /// disposal then sets false again.
        /// </summary>
        public IDisposable BeginManualChangeTracking()
        {
            var tracker = GetChangeTracker();

            var previousValue = tracker.AutoDetectChangesEnabled;

            tracker.AutoDetectChangesEnabled = false;

            return new DisposalAction(() => tracker.AutoDetectChangesEnabled = previousValue);
        }

        public abstract DbConnection GetConnection();
        protected abstract ChangeTracker GetChangeTracker();

        /// <summary>
        /// Steps run in order: dispose a live transaction, let the subclass release resources in
        /// OnDispose, mark the session disposed, then notify. IsDisposed is set after OnDispose, so
        /// OnDispose can still call members that use CheckDisposed, and Disposed handlers already
        /// see the session as disposed; a second call returns at once.
        /// </summary>
        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            if (_openTransaction is not null && !_openTransaction.IsDisposed)
            {
                _openTransaction.Dispose();
            }

            OnDispose();

            GC.SuppressFinalize(this);
            IsDisposed = true;

            Disposed?.Invoke(this);
        }

        protected abstract void OnDispose();
        #endregion

        /// <summary>
        /// The command is bound to the session connection but not opened; RunDbCommandAsync opens
        /// it when needed. InitializeCommand is the hook for subclasses to adjust each new command.
        /// </summary>
        public virtual DbCommand CreateCommand()
        {
            CheckDisposed();

            var conn = GetConnection();
            var cmd = conn.CreateCommand();

            InitializeCommand(cmd);

            return cmd;
        }

        protected virtual void InitializeCommand(DbCommand cmd)
        {
            // do nothing
        }

        public virtual Task RunDbCommandAsync(DbCommand cmd, Func<DbCommand, Task> runner, CancellationToken cancel)
        {
            Guard.AgainstNull(cmd, nameof(cmd));
            Guard.AgainstNull(runner, nameof(runner));

            // The result-less runner is adapted through WithResult with a null result, so both
            // overloads share one implementation.
            return RunDbCommandAsync(cmd, runner.WithResult<DbCommand, object?>(null), cancel);
        }

        public virtual async Task<T> RunDbCommandAsync<T>(DbCommand cmd, Func<DbCommand, Task<T>> runner, CancellationToken cancel)
        {
            Guard.AgainstNull(cmd, nameof(cmd));
            Guard.AgainstNull(runner, nameof(runner));
            // The command's own connection, not GetConnection, is opened for the run if it was
            // closed and closed again afterwards.
            Guard.AgainstNull(cmd.Connection, nameof(cmd.Connection));

            return await UseOpenConnectionAsync(cmd.Connection, async c =>
            {
                // The exception filter always returns false, so the catch body never runs: a
                // database error is logged while its stack is still intact and then propagates
                // unchanged.
                try
                {
                    return await runner(cmd).ConfigureAwait(false);
                }
                catch (Exception ex) when (LogDbExceptionsAndReturnFalse(cmd, ex))
                {
                    throw;
                }
            }, cancel).ConfigureAwait(false);
        }

        /// <summary>
        /// The query fills the command for the provider type from ConnectionInfo and reads its
        /// result inside the runner; the reader is disposed before the connection is closed, and
        /// the command after the run.
        /// </summary>
        public virtual async Task<TResult> ExecuteQueryAsync<TResult>(IDbQuery<TResult> query, CancellationToken cancel)
        {
            Guard.AgainstNull(query, nameof(query));

            var result = default(TResult);
            using (var initCmd = CreateCommand())
            {
                query.SetupDbCommand(initCmd, ConnectionInfo.Type);

                await RunDbCommandAsync(initCmd, async runCmd =>
                {
                    using var reader = await runCmd.ExecuteReaderAsync(cancel).ConfigureAwait(false);
                    result = query.Read(reader);
                }, cancel).ConfigureAwait(false);
            }

            return result!;
        }

        public virtual async Task ExecuteNonQueryAsync(DbCommand cmd, CancellationToken cancel)
        {
            Guard.AgainstNull(cmd, nameof(cmd));

            await RunDbCommandAsync(cmd, async c =>
            {
                await c.ExecuteNonQueryAsync(cancel).ConfigureAwait(false);
            }, cancel).ConfigureAwait(false);
        }

        public virtual async Task<object> ExecuteScalarCommandAsync(DbCommand cmd, CancellationToken cancel)
        {
            Guard.AgainstNull(cmd, nameof(cmd));

            return await RunDbCommandAsync(cmd, async c =>
            {
                return await c.ExecuteScalarAsync(cancel).ConfigureAwait(false);
            }, cancel).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the affected-row count from ExecuteNonQueryAsync; ADO.NET providers report -1
        /// for statements such as a plain SELECT.
        /// </summary>
        public virtual async Task<int> ExecuteResultCountCommandAsync(DbCommand cmd, CancellationToken cancel)
        {
            Guard.AgainstNull(cmd, nameof(cmd));

            return await RunDbCommandAsync(cmd, async c =>
            {
                return await c.ExecuteNonQueryAsync(cancel).ConfigureAwait(false);
            }, cancel).ConfigureAwait(false);
        }

        public virtual Task<int> ExecuteResultCountCommandUntilZeroResultsAsync(DbCommand cmd, CancellationToken cancel)
        {
            return ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress: null, cancel);
        }

        /// <summary>
        /// Runs the same command, with the same parameters, until a pass affects no rows. Example:
        /// passes of 1000, 1000, 250 and 0 rows mean four executions and four progress reports,
        /// including the final zero pass, and a result of 2250. Cancellation is checked after each
        /// pass.
        /// </summary>
        public virtual async Task<int> ExecuteResultCountCommandUntilZeroResultsAsync(DbCommand cmd, IProgress<ResultCountCommandProgress>? progress, CancellationToken cancel)
        {
            Guard.AgainstNull(cmd, nameof(cmd));

            var totalResults = 0;

            int savedCount;
            do
            {
                savedCount = await ExecuteResultCountCommandAsync(cmd, cancel).ConfigureAwait(false);
                totalResults += savedCount;

                if (progress is not null)
                {
                    progress.Report(new ResultCountCommandProgress(totalResults, savedCount));
                }

                cancel.ThrowIfCancellationRequested();
            } while (savedCount > 0);

            return totalResults;
        }

        public virtual Task UseOpenConnectionAsync(Func<DbConnection, Task> action, CancellationToken cancel)
        {
            return UseOpenConnectionAsync(GetConnection(), action, cancel);
        }

        public virtual Task UseOpenConnectionAsync(DbConnection? connection, Func<DbConnection, Task> action, CancellationToken cancel)
        {
            return UseOpenConnectionAsync(connection, action.WithResult<DbConnection, object?>(null), cancel);
        }

        public virtual Task<T> UseOpenConnectionAsync<T>(Func<DbConnection, Task<T>> action, CancellationToken cancel)
        {
            return UseOpenConnectionAsync(GetConnection(), action, cancel);
        }

        /// <summary>
        /// Opens the connection only when it is not already Open and closes it only if this call
        /// opened it, so a connection the caller holds open stays open. If OpenAsync throws, opened
        /// is still false and nothing is closed.
        /// </summary>
        public virtual async Task<T> UseOpenConnectionAsync<T>(DbConnection? connection, Func<DbConnection, Task<T>> action, CancellationToken cancel)
        {
            var opened = false;

            try
            {
                if (connection!.State != ConnectionState.Open)
                {
                    await connection.OpenAsync(cancel).ConfigureAwait(false);
                    opened = true;
                }

                return await action(connection!).ConfigureAwait(false);
            }
            finally
            {
                if (opened)
                {
                    await connection!.CloseAsync().ConfigureAwait(false);
                }
            }
        }

        private bool LogDbExceptionsAndReturnFalse(DbCommand cmd, Exception ex)
        {
            // Log the command that caused the exception.
            if (cmd is not null && (ex is DbException || ex.InnerExceptions().Any(x => x is DbException)))
            {
                Logger.LogError(ex, "Error executing a DB command.\nCommand Type: {CommandType},\nParameters: {@Parameters}\nCommand Text:\n{CommandText}", cmd.CommandType, cmd
                    .Parameters?.Cast<DbParameter>()
                    .Select(x => new { x.ParameterName, x.Direction, x.DbType, x.Size, x.Scale, x.Precision, x.Value })
                    .ToArray(), cmd.CommandText);
            }

            return false;
        }
    }
}
