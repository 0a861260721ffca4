/*
 * Gives a dictionary key that identifies one repository connection, so that
 * IDbContextRepositoryArgs can be reused for environments whose connection settings match.
 * Equality compares all eight settings, and the hash combines the same eight, so equal keys always
 * hash alike. The key can be created only through FromEnvironment, which rejects a missing server,
 * database, username or password.
 */
using System;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository
{
    public partial class TableauRepositoryManager : ITableauRepositoryManager, IDisposable
    {
        /// <summary>
        /// Keyed by the value equality of DbConnectionSettings, not by reference, so two settings
        /// objects built from identical environments find the same entry.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentDictionary<DbConnectionSettings, IDbContextRepositoryArgs> _dbContextRepositoryArgsCollection;

        private partial class DbConnectionSettings
        {
            public string Database { get; }
            public string Server { get; }
            public int? Port { get; }
            public string Username { get; }
            public string Password { get; }
            public TableauProductVersion TableauVersion { get; }
            public TlsConnectionMode TlsConnectionMode { get; }
            public string TlsCertificateThumbprint { get; }

            /// <summary>
            /// Private, so code outside this class has to go through FromEnvironment and its null
            /// checks.
            /// </summary>
            private DbConnectionSettings(TableauProductVersion tableauVersion, string server, int? port, string database, string username, string password, TlsConnectionMode tlsConnectionMode, string tlsCertificateThumbprint)
            {
                Database = database;
                Server = server;
                Port = port;
                Username = username;
                Password = password;
                TableauVersion = tableauVersion;
                TlsConnectionMode = tlsConnectionMode;
                TlsCertificateThumbprint = tlsCertificateThumbprint;
            }

            /// <summary>
            /// String == is an ordinal comparison, which matches the ordinal string hashes in
            /// GetHashCode. Two null ports count as equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = (obj as DbConnectionSettings);
                if (other == null)
                    return false;

                return other.Database == Database &&
                       other.Port == Port &&
                       other.Server == Server &&
                       other.Username == Username &&
                       other.Password == Password &&
                       other.TableauVersion == TableauVersion &&
                        other.TlsConnectionMode == TlsConnectionMode &&
                        other.TlsCertificateThumbprint == TlsCertificateThumbprint;
            }

            public override int GetHashCode()
            {
                unchecked // Overflow is fine, just wrap
                {
                    // These are the FNV offset basis and prime. Casting the offset basis to int in
                    // the unchecked block wraps it to -2128831035.
                    int hash = (int)2166136261;
                    // A null string adds 0, so a null field and an empty field usually still hash
                    // differently.
                    hash = hash * 16777619 ^ (Database != null ? Database.GetHashCode(StringComparison.Ordinal) : 0);
                    hash = hash * 16777619 ^ (Server != null ? Server.GetHashCode(StringComparison.Ordinal) : 0);
                    hash = hash * 16777619 ^ (Username != null ? Username.GetHashCode(StringComparison.Ordinal) : 0);
                    hash = hash * 16777619 ^ (Password != null ? Password.GetHashCode(StringComparison.Ordinal) : 0);
                    // A null Port hashes to 0.
                    hash = hash * 16777619 ^ Port.GetHashCode();
                    hash = hash * 16777619 ^ TableauVersion.GetHashCode();
                    hash = hash * 16777619 ^ TlsConnectionMode.GetHashCode();
                    hash = hash * 16777619 ^ (TlsCertificateThumbprint != null ? TlsCertificateThumbprint.GetHashCode(StringComparison.Ordinal) : 0);
                    // String hashes in .NET are randomized for each process, so this value is
                    // meant only for in-memory lookups, not for storage.
                    return hash;
                }
            }


            /// <summary>
            /// RepoPort, RepoSslMode and the thumbprint may be null or default, but the four
            /// identity fields may not. The password from GetRepoPassword is part of the key, so a
            /// changed password yields a new key and new args.
            /// </summary>
            public static DbConnectionSettings FromEnvironment(ServerEnvironment env, IDataProtection dataProtection)
            {
                Guard.AgainstNull(env, nameof(env));
                Guard.AgainstNull(env.RepoServer, nameof(env.RepoServer));
                Guard.AgainstNull(env.RepoDatabase, nameof(env.RepoDatabase));
                Guard.AgainstNull(env.RepoUsername, nameof(env.RepoUsername));                
                var pass = env.GetRepoPassword(dataProtection);
                Guard.AgainstNull(pass, nameof(pass));
                return new DbConnectionSettings(env.CurrentTableauVersion, env.RepoServer, env.RepoPort, env.RepoDatabase, env.RepoUsername, pass, env.RepoSslMode, env.RepoSslCertificateThumbprint);
            }
        }
    }
}
