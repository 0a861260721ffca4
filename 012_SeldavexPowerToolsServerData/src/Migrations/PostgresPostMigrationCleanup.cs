/*
 * Runs after migrations. It opens a session's connection and, when that connection is an
 * NpgsqlConnection, has Npgsql reload its database type information. It then clears every Npgsql
 * connection pool. The private constructor leaves only the shared instance, and the
 * service-provider overload just resolves an IMasterServiceSession and delegates to the factory
 * overload.
 */
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Data.Migrations
{
    public sealed class PostgresPostMigrationCleanup
        : IPostMigrationCleanup
    {
        public static readonly PostgresPostMigrationCleanup Instance = new PostgresPostMigrationCleanup();

        private PostgresPostMigrationCleanup()
        {
        }

        public async Task RunAsync(IServiceProvider services, CancellationToken cancel)
        {
            await RunAsync(() => services.GetRequiredService<IMasterServiceSession>(), cancel);
        }

        public async Task RunAsync(Func<IMasterServiceSession> ownedSessionFactory, CancellationToken cancel)
        {
            using (var session = ownedSessionFactory())
            {
                await session.UseOpenConnectionAsync(conn =>
                {
                    if (conn is NpgsqlConnection npgsql)
                    {
                        npgsql.ReloadTypes();
                    }

                    return Task.CompletedTask;
                }, cancel);
            }

            // This runs after the session is disposed, so that session's connection has already
            // been released when the pools are cleared.
            NpgsqlConnection.ClearAllPools();
        }
    }
}
