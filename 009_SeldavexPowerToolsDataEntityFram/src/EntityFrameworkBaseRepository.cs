/*
 * Gives Entity Framework repositories a base that holds a session and a logger and forwards query,
 * command, save and connection calls to that session unchanged. Subclasses build LINQ queries,
 * optionally sort them through GetResults, and run raw commands through the protected helpers, so
 * command execution, connection opening and error handling follow whatever the session does.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Data.EntityFramework
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "Must be validated by child classes")]
    public abstract class EntityFrameworkBaseRepository
    {
        /// <summary>
        /// Separators that subclasses can use to split association parts; the default separator
        /// matches the first entry.
        /// </summary>
        protected static readonly string[] ASSOCIATION_PARTS_DELIMITERS = new string[] { ",", ";", "|" };
        protected const string ASSOCIATION_PARTS_DEFAULT_DELIMITER = ",";

        /// <summary>
        /// Both arguments are required, so a null session or logger fails here with
        /// ArgumentNullException rather than later inside a forwarding call.
        /// </summary>
        protected EntityFrameworkBaseRepository(ISession session, ILogger log)
        {
            Session = session ?? throw new ArgumentNullException(nameof(session));
            Log = log ?? throw new ArgumentNullException(nameof(log));
        }

        public ISession Session { get; }
        protected ILogger Log { get; }

        /// <summary>
        /// Applies the sorter only when one is given; without it the query comes back unchanged.
        /// IQueryable is lazy, so nothing runs against the database here.
        /// </summary>
        protected IQueryable<TQueryEntity> GetResults<TQueryEntity>(IQueryable<TQueryEntity> query, ISorter<TQueryEntity>? orderBy = null)
        {
            if (query is null)
            {
                throw new ArgumentNullException(nameof(query));
            }
            return orderBy is null ? query : orderBy.Sort(query);
        }

        protected Task<TResult> ExecuteQueryAsync<TResult>(IDbQuery<TResult> query, CancellationToken cancel)
        {
            return Session.ExecuteQueryAsync(query, cancel);
        }

        /// <summary>
        /// Saving is owned by the session, so every repository sharing that session saves the same
        /// tracked changes and raises the same session events.
        /// </summary>
        public async Task SaveChangesAsync(CancellationToken cancel)
        {
            await Session.SaveChangesAsync(cancel);
        }

        public Task ExecuteNonQueryAsync(DbCommand cmd, CancellationToken cancel)
        {
            return Session.ExecuteNonQueryAsync(cmd, cancel);
        }

        protected Task<object> ExecuteScalarCommandAsync(DbCommand cmd, CancellationToken cancel)
        {
            return Session.ExecuteScalarCommandAsync(cmd, cancel);
        }

        protected Task<int> ExecuteResultCountCommandAsync(DbCommand cmd, CancellationToken cancel)
        {
            return Session.ExecuteResultCountCommandAsync(cmd, cancel);
        }

        protected Task<int> ExecuteResultCountCommandUntilZeroResultsAsync(DbCommand cmd, CancellationToken cancel)
        {
            return Session.ExecuteResultCountCommandUntilZeroResultsAsync(cmd, cancel);
        }

        protected Task<int> ExecuteResultCountCommandUntilZeroResultsAsync(DbCommand cmd, IProgress<ResultCountCommandProgress> progress, CancellationToken cancel)
        {
            return Session.ExecuteResultCountCommandUntilZeroResultsAsync(cmd, progress, cancel);
        }

        protected Task RunDbCommandAsync(DbCommand cmd, Func<DbCommand, Task> runner, CancellationToken cancel)
        {
            return Session.RunDbCommandAsync(cmd, runner, cancel);
        }

        protected Task<T> RunDbCommandAsync<T>(DbCommand cmd, Func<DbCommand, Task<T>> runner, CancellationToken cancel)
        {
            return Session.RunDbCommandAsync(cmd, runner, cancel);
        }

        /// <summary>
        /// The overloads without a connection let the session choose its own; those taking one pass
        /// it through as given, including null.
        /// </summary>
        public Task UseOpenConnectionAsync(Func<DbConnection, Task> action, CancellationToken cancel)
        {
            return Session.UseOpenConnectionAsync(action, cancel);
        }

        public Task UseOpenConnectionAsync(DbConnection? connection, Func<DbConnection, Task> action, CancellationToken cancel)
        {
            return Session.UseOpenConnectionAsync(connection, action, cancel);
        }

        public Task<T> UseOpenConnectionAsync<T>(Func<DbConnection, Task<T>> action, CancellationToken cancel)
        {
            return Session.UseOpenConnectionAsync(action, cancel);
        }

        public Task<T> UseOpenConnectionAsync<T>(DbConnection? connection, Func<DbConnection, Task<T>> action, CancellationToken cancel)
        {
            return Session.UseOpenConnectionAsync(connection, action, cancel);
        }
    }
}
