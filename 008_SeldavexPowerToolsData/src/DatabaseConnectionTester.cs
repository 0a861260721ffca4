/*
 * Checks whether database connection settings work, in two stages run on a thread-pool task.
 * First, a connection string without a database is used to ask the server whether the database
 * exists. Only if it does is a connection naming the database opened and its state checked. The
 * result is Success, Failure or DatabaseMissing; any exception in either stage is logged as a
 * warning and reported as Failure instead of being thrown.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Data
{
    public class DatabaseConnectionTester : IDatabaseConnectionTester
    {
        private readonly ILogger<DatabaseConnectionTester> _logger;

        public DatabaseConnectionTester(ILogger<DatabaseConnectionTester> logger)
        {
            _logger = logger;
        }
        
        /// <summary>
        /// The argument checks run before Task.Run, so a null info or Type throws straight to the
        /// caller rather than becoming a Failure result. The token only keeps the task from
        /// starting; the body itself never checks it.
        /// </summary>
        public Task<DatabaseConnectionTestResult> TestConnectionAsync(IDatabaseConnectionInfo info, CancellationToken cancel)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            if (info.Type == null)
                throw new ArgumentNullException(nameof(info.Type));

            return Task.Run(() =>
            {
                try
                {
                    // Can we connect with no db?
                    using (var conn = info.OpenConnection(info.BuildConnectionString(false))) 
                    {
                        if (DatabaseExists(conn, info)) 
                        {
                            // Can we connect with a db?
                            using (var connWithDb = info.OpenConnection(info.BuildConnectionString(true)))
                            {
                                connWithDb.Open();

                                return connWithDb.State == ConnectionState.Open
                                    ? DatabaseConnectionTestResult.Success
                                    : DatabaseConnectionTestResult.Failure;
                            }
                        }

                        return DatabaseConnectionTestResult.DatabaseMissing;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, "Testing database connection failed.");
                    return DatabaseConnectionTestResult.Failure;
                }
            }, cancel);
        }
        
        private bool DatabaseExists(IDbConnection conn, IDatabaseConnectionInfo info)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = info.BuildDatabaseExistsScript();

            conn.Open();
            var result = cmd.ExecuteScalar();
            // Any non-null, non-DBNull scalar counts as the database existing, so a script that
            // returns no rows leads to DatabaseMissing.
            return result != null && result != DBNull.Value;
        }
    }
}
