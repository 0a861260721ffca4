/*
 * Ties a transaction to the connection of an EF context session and, in the commit hook, has that
 * session's context detect pending changes on its tracked entities.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Data.EntityFramework
{
    internal sealed class DbContextTransaction<T> : DbConnectionTransaction where T : DbContext, new()
    {
        private readonly T _context;

        public DbContextTransaction(DbContextSession<T> session, System.Data.IsolationLevel isolationLevel = System.Data.IsolationLevel.ReadCommitted) : base(session.GetConnection(), isolationLevel)
        {
            _context = session.Context;
        }

        protected override void OnCommit()
        {
            _context.ChangeTracker.DetectChanges();
        }
    }
}
