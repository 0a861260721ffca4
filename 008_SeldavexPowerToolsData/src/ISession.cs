using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Data
{
    public delegate void SessionSavingEventHandler(ISession session);
    public delegate void SessionSavedEventHandler(ISession session);
    public delegate void SessionDisposedEventHandler(ISession session);
    public delegate void SessionEntityCreationsSaved(ISession session, object[] entities);
    public delegate void SessionEntityModificationsSaved(ISession session, object[] entities);
    public delegate void SessionEntityDeletionsSaved(ISession session, object[] entities);

    /// <summary>
    /// A unit of work on one database connection: tracked changes, transactions and raw commands.
    /// </summary>
    public interface ISession : IDisposable
    {
        Guid Id { get; }
        IDatabaseConnectionInfo ConnectionInfo { get; }
        bool IsDisposed { get; }

        event SessionDisposedEventHandler? Disposed;
        event SessionSavingEventHandler? Saving;
        event SessionSavedEventHandler? Saved;
        event SessionEntityModificationsSaved? EntityModificationsSaved;
        event SessionEntityCreationsSaved? EntityCreationsSaved;
        event SessionEntityDeletionsSaved? EntityDeletionsSaved;

        ITransaction BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted);
        Task SaveChangesAsync(CancellationToken cancel);
        IDisposable BeginManualChangeTracking();
        DbConnection GetConnection();
        DbCommand CreateCommand();

        Task RunDbCommandAsync(DbCommand cmd, Func<DbCommand, Task> runner, CancellationToken cancel);
        Task<T> RunDbCommandAsync<T>(DbCommand cmd, Func<DbCommand, Task<T>> runner, CancellationToken cancel);
        Task<TResult> ExecuteQueryAsync<TResult>(IDbQuery<TResult> query, CancellationToken cancel);
        Task ExecuteNonQueryAsync(DbCommand cmd, CancellationToken cancel);
        Task<object> ExecuteScalarCommandAsync(DbCommand cmd, CancellationToken cancel);
        Task<int> ExecuteResultCountCommandAsync(DbCommand cmd, CancellationToken cancel);
        Task<int> ExecuteResultCountCommandUntilZeroResultsAsync(DbCommand cmd, CancellationToken cancel);
        Task<int> ExecuteResultCountCommandUntilZeroResultsAsync(DbCommand cmd, IProgress<ResultCountCommandProgress>? progress, CancellationToken cancel);

        Task UseOpenConnectionAsync(Func<DbConnection, Task> action, CancellationToken cancel);
        Task UseOpenConnectionAsync(DbConnection? connection, Func<DbConnection, Task> action, CancellationToken cancel);
        Task<T> UseOpenConnectionAsync<T>(Func<DbConnection, Task<T>> action, CancellationToken cancel);
        Task<T> UseOpenConnectionAsync<T>(DbConnection? connection, Func<DbConnection, Task<T>> action, CancellationToken cancel);
    }
}
