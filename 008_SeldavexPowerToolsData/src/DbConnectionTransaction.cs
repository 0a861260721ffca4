/*
 * Wraps a DbConnection and one DbTransaction so callers get commands already bound to the
 * transaction and one object to commit, roll back and dispose. The constructor opens the
 * connection if needed and begins the transaction at once. Commit and Rollback each lead to a
 * single final state. Dispose rolls back anything still pending, closes the connection and raises
 * Disposed.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// <see href="https://stackoverflow.com/a/29252951"/>.
    /// </summary>
    public class DbConnectionTransaction : ITransaction
    {
        private readonly DbConnection _connection;

        private DbTransaction DbTransaction { get; }

        public DbConnectionTransaction(DbConnection connection, IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));

            // Only a connection whose state is not Open is opened here; an already open connection
            // is used as it is.
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }

            DbTransaction = _connection.BeginTransaction(isolationLevel);
        }

        private void CheckDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException("transaction");
        }

        private void CheckNotInFinalState()
        {
            if (IsCommitted)
                throw new InvalidOperationException("Cannot take action, transaction is committed");
            if (IsRolledBack)
                throw new InvalidOperationException("Cannot take action, transaction is rolled back");
        }

        /// <summary>
        /// Hook for derived types, run only after DbTransaction.Commit has returned and before
        /// IsCommitted is set.
        /// </summary>
        protected virtual void OnCommit() { }

        public DbCommand CreateCommand()
        {
            var command = _connection.CreateCommand();
            // Each command is tied to this transaction and connection, so its work commits or
            // rolls back along with them.
            command.Transaction = DbTransaction;
            command.Connection = _connection;
            return command;
        }

        public void Dispose()
        {
            // A second Dispose call throws ObjectDisposedException rather than doing nothing.
            CheckDisposed();

            // Work that was neither committed nor rolled back is rolled back before the connection
            // is closed.
            if (!IsCommitted && !IsRolledBack)
                Rollback();

            _connection.Close();

            DbTransaction.Dispose();

            GC.SuppressFinalize(this);

            IsDisposed = true;
            Disposed?.Invoke(this);
        }

        public void Commit()
        {
            CheckDisposed();
            // After either Commit or Rollback has run, both methods throw
            // InvalidOperationException, so each transaction ends exactly once.
            CheckNotInFinalState();

            DbTransaction.Commit();
            OnCommit();

            IsCommitted = true;
        }

        public void Rollback()
        {
            CheckDisposed();
            CheckNotInFinalState();

            DbTransaction.Rollback();
            IsRolledBack = true;
        }

        public bool IsCommitted { get; private set; }
        public bool IsRolledBack { get; private set; }
        public bool IsDisposed { get; private set; }
        public event TransactionDisposedEventHandler? Disposed;
    }
}
