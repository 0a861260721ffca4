/*
 * Builds a PostgreSQL connection from a server environment's repository settings and tests it by
 * opening and then closing a connection through a TableauDbContext. CanConnectToRepository turns
 * the environment into a DatabaseConfiguration, hooks a certificate validator into Npgsql and
 * passes the options to CanConnect. CanConnect turns any exception into a failed
 * ConnectionTestResult instead of throwing it, and the caller logs each failure as a warning.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Seldavex.PowerTools.Repository.Tableau_2021_1;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository
{
    public partial class ConnectionVerifier : IConnectionVerifier
    {
        public ConnectionTestResult CanConnectToRepository(ServerEnvironment env, IDataProtection dataProtection, ILogger log)
        {
            Guard.AgainstNull(env, nameof(env));
            Guard.AgainstNull(dataProtection, nameof(dataProtection));
            // A null logger becomes the no-op instance, so the warning below needs no null check.
            log ??= NullLogger.Instance;

            var connInfo = new DatabaseConfiguration()
            {
                Database = env.RepoDatabase,
                Port = unchecked((uint?)env.RepoPort),
                Server = env.RepoServer,
                Username = env.RepoUsername,
                Password = ProtectedString.Create(env.GetRepoPassword(dataProtection), dataProtection),
                TlsConnectionMode = env.RepoSslMode,
            };

            // The validator gets the configured thumbprint and, through the callback below,
            // decides each TLS handshake with the server.
            var certValidator = new RepositoryCertificateValidator(env.RepoSslCertificateThumbprint, log);
            var builder = new DbContextOptionsBuilder();
            builder.UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking);
            // Certificate details go into the connection string because the certificate check
            // depends on them.
            builder.UseNpgsql(connInfo.BuildConnectionString(includeCertificateInfo: true), npgsqlOptionsBuilder =>
            {
                npgsqlOptionsBuilder.RemoteCertificateValidationCallback(certValidator.ValidateRemoteCertificate);
            });
            // Contexts built from these options get their own internal service provider instead of
            // EF Core's shared cached one.
            builder.EnableServiceProviderCaching(false);

            var result = CanConnect(env.CurrentTableauVersion, connInfo, builder.Options);
            if (!result.Success)
            {
                log.LogWarning(result.Error, "Could not connect to the repository database {Database} on {Server}.", env.RepoDatabase, env.RepoServer);
            }

            return result;
        }

        public ConnectionTestResult CanConnect(TableauProductVersion tableauProductVersion, IDatabaseConnectionInfo connInfo, DbContextOptions dbContextOptions)
        {
            // Opening the connection is the test; every version's context opens it the same way.
            try
            {
                // The using declaration disposes the context even when opening fails.
                using var context = new TableauDbContext(dbContextOptions);
                context.Database.OpenConnection();
                context.Database.CloseConnection();
                return ConnectionTestResult.Succeeded();
            }
            catch (Exception ex)
            {
                // A failure is returned with its exception, so callers such as the one above can
                // log it.
                return ConnectionTestResult.Failed(ex);
            }
        }
    }
}
