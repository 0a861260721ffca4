using System;
using System.Data.Common;
using Npgsql;

namespace Seldavex.PowerTools.Data.EntityFramework.Postgres
{
    /// <summary>
    /// Connection settings for a PostgreSQL server.
    /// </summary>
    public class DatabaseConfiguration : BaseDatabaseConnectionInfo
    {
        public override IDatabaseType Type => PostgresDatabaseType.Instance;

        public override string BuildConnectionString(bool includeDatabase = true)
        {
            return BuildConnectionString(includeCertificateInfo: false, includeDatabase);
        }

        /// <summary>
        /// With includeCertificateInfo the server certificate is trusted by the connection string
        /// when TLS is used, for callers that check it in their own validation callback.
        /// </summary>
        public string BuildConnectionString(bool includeCertificateInfo, bool includeDatabase = true)
        {
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = Server,
                Username = Username,
                Password = Password?.Decrypted,
                SslMode = TlsConnectionMode switch
                {
                    TlsConnectionMode.Prefer => SslMode.Prefer,
                    TlsConnectionMode.Require => SslMode.Require,
                    _ => SslMode.Disable,
                },
            };

            if (Port.HasValue)
            {
                builder.Port = (int)Port.Value;
            }

            if (includeDatabase)
            {
                builder.Database = Database;
            }

            if (ConnectionTimeout.HasValue)
            {
                builder.Timeout = (int)Math.Ceiling(ConnectionTimeout.Value.TotalSeconds);
            }

            if (includeCertificateInfo && TlsConnectionMode != TlsConnectionMode.Disable)
            {
                builder.TrustServerCertificate = true;
            }

            return builder.ConnectionString;
        }

        /// <summary>
        /// Returns a row only when the database exists. The name is written as an escaped literal,
        /// since the script is run as is.
        /// </summary>
        public override string BuildDatabaseExistsScript()
        {
            return $"SELECT 1 FROM pg_database WHERE datname = '{(Database ?? string.Empty).Replace("'", "''")}'";
        }

        /// <summary>
        /// The connection is returned closed, with the TLS validation callback set when there is
        /// one.
        /// </summary>
        public override DbConnection OpenConnection(string connectionString)
        {
            var connection = new NpgsqlConnection(connectionString);
            if (TlsRemoteCertificateValidation != null)
            {
                connection.UserCertificateValidationCallback = TlsRemoteCertificateValidation;
            }

            return connection;
        }
    }
}
