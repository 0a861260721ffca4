/*
 * Base class for EF repositories that also run raw SQL. It keeps an IQueryHelper for quoting and
 * builds commands with a long timeout for bulk work.
 */
using System;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public abstract class ManualQueryDbContextRepository<TEntity, TKey>
        : DbContextRepository<TEntity, TKey> where TEntity : class, IIdentifiable<TKey>, new()
        where TKey : IEquatable<TKey>
    {
        protected IQueryHelper QueryHelper { get; }

        public ManualQueryDbContextRepository(IDbContextRepositoryArgs args,
            IQueryHelper queryHelper) : base(args)
        {
            // A missing helper fails at construction instead of at the first query.
            QueryHelper = queryHelper ?? throw new ArgumentNullException(nameof(queryHelper));
        }

        protected DbCommand CreateBulkCommand(ITransaction transaction = null)
        {
            // When a transaction is given, its command is used so the SQL joins that transaction;
            // otherwise the command comes from the session.
            var command = transaction?.CreateCommand() ?? Session.CreateCommand();
            // 60 * 60 * 24 = 86,400 seconds, a 24-hour timeout.
            command.CommandTimeout = 60 * 60 * 24;
            return command;
        }
    }
}
