using System;
using System.Data.Common;
using System.Net.Security;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// How a database connection uses TLS.
    /// </summary>
    public enum TlsConnectionMode : byte
    {
        Disable = 0,
        Prefer = 1,
        Require = 2,
    }

    /// <summary>
    /// Where and how to connect to a database.
    /// </summary>
    public interface IDatabaseConnectionInfo
    {
        IDatabaseType Type { get; }
        string Server { get; }
        uint? Port { get; }
        string Database { get; }
        string Username { get; }
        ISecureString Password { get; }
        TlsConnectionMode TlsConnectionMode { get; }
        RemoteCertificateValidationCallback? TlsRemoteCertificateValidation { get; }
        TimeSpan? ConnectionTimeout { get; }

        string BuildConnectionString(bool includeDatabase = true);
        string BuildDatabaseExistsScript();

        /// <summary>
        /// Creates a connection for the string; the caller opens it.
        /// </summary>
        DbConnection OpenConnection(string connectionString);
    }

    /// <summary>
    /// Outcome of a connection test.
    /// </summary>
    public enum DatabaseConnectionTestResult
    {
        Success,
        Failure,
        DatabaseMissing,
    }

    /// <summary>
    /// Checks that a server can be reached and that its database exists.
    /// </summary>
    public interface IDatabaseConnectionTester
    {
        Task<DatabaseConnectionTestResult> TestConnectionAsync(IDatabaseConnectionInfo info, CancellationToken cancel);
    }
}
