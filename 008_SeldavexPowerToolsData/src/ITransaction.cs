using System;
using System.Data.Common;

namespace Seldavex.PowerTools.Data
{
    public delegate void TransactionDisposedEventHandler(ITransaction transaction);

    /// <summary>
    /// A database transaction that commands can be created in.
    /// </summary>
    public interface ITransaction : IDisposable
    {
        DbCommand CreateCommand();
        void Commit();
        void Rollback();
        bool IsCommitted { get; }
        bool IsRolledBack { get; }
        bool IsDisposed { get; }
        event TransactionDisposedEventHandler? Disposed;
    }
}
