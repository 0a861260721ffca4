/*
 * Abstract base for describing a database connection. It holds the shared settings (server,
 * optional port, database, credentials, TLS mode and certificate callback, optional timeout) as
 * settable properties. Each derived type supplies its database type, an existence-check script,
 * connection-string building and connection opening.
 */
using System;
using System.Data.Common;
using System.Net.Security;
using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Data
{
    public abstract class BaseDatabaseConnectionInfo : IDatabaseConnectionInfo
    {
        public abstract IDatabaseType Type { get; }

        public abstract string BuildDatabaseExistsScript();
        public abstract DbConnection OpenConnection(string connectionString);
        public abstract string BuildConnectionString(bool includeDatabase = true);

        /// <summary>
        /// Server, Database, Username and Password start as null despite their non-nullable types,
        /// so they must be set before a derived type reads them.
        /// </summary>
        public string Server { get; set; } = null!;

        public uint? Port { get; set; }

        /// <summary>
        /// Name of the database that should be made active on the connection.
        /// </summary>
        public string Database { get; set; } = null!;

        public string Username { get; set; } = null!;

        public ISecureString Password { get; set; } = null!;

        public TlsConnectionMode TlsConnectionMode { get; set; }
        public RemoteCertificateValidationCallback? TlsRemoteCertificateValidation { get; set; }

        public TimeSpan? ConnectionTimeout { get; set; }
    }
}
