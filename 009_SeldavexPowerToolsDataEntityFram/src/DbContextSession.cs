using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Data.EntityFramework
{
    /// <summary>
    /// Gives repositories the DbContext behind a session without knowing its type.
    /// </summary>
    internal interface IDbContextSession
    {
        DbContext DbContext { get; }
    }

    /// <summary>
    /// A session over one EF DbContext; raw commands run on the context's own connection.
    /// </summary>
    public class DbContextSession<T> : EntityFrameworkBaseSession, IDbContextSession where T : DbContext, new()
    {
        public DbContextSession(IDatabaseConnectionInfo connInfo, T context, ILogger logger)
            : base(connInfo, logger)
        {
            Context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public T Context { get; }

        DbContext IDbContextSession.DbContext => Context;

        /// <summary>
        /// The transaction is begun on the connection itself, so EF must not begin its own when
        /// saving inside it; that is restored when the transaction is disposed.
        /// </summary>
        protected override ITransaction CreateTransaction(IsolationLevel isolationLevel)
        {
            var transaction = new DbContextTransaction<T>(this, isolationLevel);

            var previousBehavior = Context.Database.AutoTransactionBehavior;
            Context.Database.AutoTransactionBehavior = AutoTransactionBehavior.Never;
            transaction.Disposed += _ => Context.Database.AutoTransactionBehavior = previousBehavior;

            return transaction;
        }

        protected override Task SaveContextAsync(CancellationToken cancel)
        {
            return Context.SaveChangesAsync(cancel);
        }

        public override DbConnection GetConnection()
        {
            return Context.Database.GetDbConnection();
        }

        protected override ChangeTracker GetChangeTracker()
        {
            return Context.ChangeTracker;
        }

        protected override void OnDispose()
        {
            Context.Dispose();
        }
    }
}
