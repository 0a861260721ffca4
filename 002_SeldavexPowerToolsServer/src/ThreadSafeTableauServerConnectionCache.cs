using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Provides a thread-safe connection cache for connections to Tableau Server.
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    public class ThreadSafeTableauServerConnectionCache : ISeldavexServerConnectionCache, IDisposable
    {
        private readonly ISeldavexServerConnectionFactory _connectionFactory;
        private bool _isDisposed = false;
        /// <summary>
        /// One shared gate guards the dictionary; each cache value also has its own gate for
        /// connecting and signing in.
        /// </summary>
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

        private readonly Dictionary<ConnectionCacheKey, ConnectionCacheValue>
            _cache = new Dictionary<ConnectionCacheKey, ConnectionCacheValue>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSafeTableauServerConnectionCache"/> class.
        /// </summary>
        /// <param name="connectionFactory">
        /// The connection factory used to create <see cref="ISeldavexServerConnection"/> instances.
        /// </param>
        public ThreadSafeTableauServerConnectionCache(ISeldavexServerConnectionFactory connectionFactory)
        {
            _connectionFactory = Guard.AgainstNull(connectionFactory, nameof(connectionFactory));
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // The flag makes a second call do nothing. Disposal takes no lock, so it must not
            // overlap with other calls.
            if (!_isDisposed)
            {
                _isDisposed = true;
                _lock.Dispose();
                foreach (var value in _cache.Values)
                {
                    value.Dispose();
                }
            }
        }

        private async Task<ConnectionCacheValue> GetCacheValueAsync(ISeldavexServerConnectionInfo connInfo, CancellationToken cancel)
        {
            Guard.AgainstNull(connInfo, nameof(connInfo));

            var key = new ConnectionCacheKey(connInfo);

            // Only the lookup or insert is held under the lock; connecting happens later under the
            // value's own lock, so a slow sign-in does not block other keys.
            await _lock.WaitAsync(cancel);
            try
            {
                // The first caller for a key adds an empty value; it is filled in lazily when
                // first used.
                if (!_cache.TryGetValue(key, out ConnectionCacheValue value))
                {
                    value = new ConnectionCacheValue(_connectionFactory);
                    _cache.Add(key, value);
                }

                return value;
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>Asynchronously checks whether the connection cache currently has a connection with the specified personal access token secret.</summary>
        /// <param name="personalAccessTokenSecret">The personal access token secret to look for.</param>
        /// <param name="cancel">The cancel signal provider to use.</param>
        /// <returns>Whether the personal access token secret already exists in the cache.</returns>
        public async Task<bool> ContainsPersonalAccessTokenSecret(string personalAccessTokenSecret, CancellationToken cancel)
        {
            Guard.AgainstNull(personalAccessTokenSecret, nameof(personalAccessTokenSecret));

            await _lock.WaitAsync(cancel);
            try
            {
                foreach (var key in _cache.Keys)
                {
                    // Ordinal and case-sensitive, the same as the key equality used for secrets.
                    if (string.Equals(personalAccessTokenSecret, key.PersonalAccessTokenSecret, StringComparison.Ordinal))
                    {
                        return true;
                    }
                }

                return false;
            }
            finally
            {
                _lock.Release();
            }
        }


        /// <inheritdoc/>
        public async Task<ConnectResult<ISeldavexServerConnection>> GetServerConnectionAsync(ISeldavexServerConnectionInfo connInfo, CancellationToken cancel)
        {
            // The call spans two locks: first the cache lookup, then the per-key connect.
            var cachedValue = await GetCacheValueAsync(connInfo, cancel);
            return await cachedValue.GetServerConnectionAsync(connInfo, cancel);
        }

        /// <inheritdoc />
        public async Task<SignInResult<IRestApiSiteConnection>> GetRestSiteConnectionAsync(
            ISeldavexServerConnectionInfo connInfo,
            CancellationToken cancel)
        {
            var cachedValue = await GetCacheValueAsync(connInfo, cancel);
            return await cachedValue.GetRestSiteConnectionAsync(connInfo, cancel);
        }

        /// <inheritdoc />
        public async Task<SignInResult<IWgServerApiSiteConnection>> GetWgSiteConnectionAsync(ISeldavexServerConnectionInfo connInfo,
            CancellationToken cancel)
        {
            var cachedValue = await GetCacheValueAsync(connInfo, cancel);
            return await cachedValue.GetWgServerSiteConnectionAsync(connInfo, cancel);
        }

        /// <summary>Removes all personal access token connections from the cache.</summary>
        /// <param name="cancel">The cancel signal provider to use.</param>
        /// <returns>An asynchronous task that completes when all personal access token connections are cleared from the cache.</returns>
        public async Task RemovePatConnectionsAsync(CancellationToken cancel)
        {
            await _lock.WaitAsync(cancel);
            try
            {
                foreach (var key in new List<ConnectionCacheKey>(_cache.Keys))
                {
                    // Only keys built with UsePersonalAccessToken keep a secret; the other
                    // branches always set it to null.
                    if (key.PersonalAccessTokenSecret != null)
                    {
                        // Removed values are not disposed here, unlike in RemoveConnectionAsync
                        // and ClearAsync.
                        _cache.Remove(key);
                    }
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <inheritdoc/>
        public async Task<bool> RemoveConnectionAsync(ISeldavexServerConnectionInfo connInfo, CancellationToken cancel)
        {
            Guard.AgainstNull(connInfo, nameof(connInfo));

            var key = new ConnectionCacheKey(connInfo);

            await _lock.WaitAsync(cancel);
            try
            {
                // The value is disposed before removal, so a caller still holding it can no longer
                // use its lock.
                if (_cache.TryGetValue(key, out var value))
                {
                    value.Dispose();
                }
                return _cache.Remove(key);
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <inheritdoc/>
        public async Task ClearAsync(CancellationToken cancel)
        {
            await _lock.WaitAsync(cancel);
            try
            {
                // Every value is disposed before the dictionary is emptied.
                foreach (var kvp in _cache)
                {
                    kvp.Value.Dispose();
                }
                _cache.Clear();
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Equality depends only on the fields kept for each sign-in mode, so fields that mode
        /// ignores never split the cache.
        /// </summary>
        private struct ConnectionCacheKey : IEquatable<ConnectionCacheKey>
        {
            public string Url { get; }
            public string SiteUrlNamespace { get; }
            public string Username { get; }
            public string Password { get; }
            public string PersonalAccessTokenName { get; }
            public string PersonalAccessTokenSecret { get; }

            public ConnectionCacheKey(ISeldavexServerConnectionInfo connInfo)
            {
                Guard.AgainstNull(connInfo, nameof(connInfo));

                // Build the Url and Site, take into consideration the SiteUrlNamespace
                this.Url = connInfo.Url?.TrimEnd('/').ToLowerInvariant();
                this.SiteUrlNamespace = connInfo.SiteUrlNamespace?.ToLowerInvariant();
                // Checked first: when web browser sign-in is on, PAT fields are ignored even if
                // UsePersonalAccessToken is set.
                if (connInfo.UseWebBrowserSignin)
                {
                    // Username may or may not be specified
                    this.Username = connInfo.Username?.ToLowerInvariant();
                    // Password will be null when using the pre-session impersonation (trusted tickets) authentication
                    this.Password = null;

                    // Personal access tokens are not supporting when using the web browser for authentication
                    this.PersonalAccessTokenName = null;
                    this.PersonalAccessTokenSecret = null;
                }
                else if (connInfo.UsePersonalAccessToken)
                {
                    // username and password are not used
                    this.Username = null;
                    this.Password = null;

                    // The PAT name and secret WILL, however, distinguish the key
                    this.PersonalAccessTokenName = connInfo.PersonalAccessTokenName;
                    // The PAT name and secret keep their case; only URL and site are lowercased in
                    // this branch.
                    this.PersonalAccessTokenSecret = connInfo.PersonalAccessTokenSecret;
                }
                else
                {

                    // Like SiteUrlNamespace, usernames MUST be lowercase
                    this.Username = connInfo.Username?.ToLowerInvariant();

                    // Really it might be better to hash the password for the key than
                    // store the password unhashed directly in the key.
                    // The thinking here is that if you have the password, the strong likelihood
                    // is that you are using the actual object (connInfo) which has the password
                    // anyway so as the user you will already have the password and so obtaining 
                    // the secret without using the unique object reference of connInfo
                    // is basically already irrelevant as you have access to it through other means
                    // in the client code.
                    // For hashing/scrambling, we could encrypt using a private key, then
                    // the worst case scenario would be that the hacker could compare keys
                    // to see if they match, but it would still be impossible to break it
                    // until after this object was de-referenced and evicted from memory?
                    // We avoid that whole scenario by simply assuming that if the hacker made
                    // it this far, they don't need the password, they can compare object
                    // references and simply extract it directly!
                    this.Password = connInfo.Password;

                    // PAT name and secrets not used
                    this.PersonalAccessTokenName = null;
                    // Username is lowercased but the password is kept exactly, so passwords
                    // differing only in case give separate keys.
                    this.PersonalAccessTokenSecret = null;
                }
            }

            public override bool Equals(object obj) => obj is ConnectionCacheKey key && Equals(key);

            /// <summary>
            /// Ordinal comparison works because the case-insensitive fields were lowercased in the
            /// constructor.
            /// </summary>
            public bool Equals(ConnectionCacheKey other)
            {
                // Include PersonalAccessTokenSecret in the comparison so
                // different secrets aren't mistaken for one another.
                return
                    string.Equals(this.Url, other.Url, StringComparison.Ordinal)
                    && string.Equals(this.SiteUrlNamespace, other.SiteUrlNamespace, StringComparison.Ordinal)
                    && string.Equals(this.Username, other.Username, StringComparison.Ordinal)
                    && string.Equals(this.Password, other.Password, StringComparison.Ordinal)
                    && string.Equals(this.PersonalAccessTokenName, other.PersonalAccessTokenName, StringComparison.Ordinal)
                    && string.Equals(this.PersonalAccessTokenSecret, other.PersonalAccessTokenSecret, StringComparison.Ordinal);
            }

            public override int GetHashCode()
            {
                int hashCode = -1369461783;
                // This mixes in the struct's default hash, which for a struct holding references
                // may use only the first field; it still depends only on field values.
                hashCode = (hashCode * -1521134295) + base.GetHashCode();
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Url);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.SiteUrlNamespace);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Username);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Password);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.PersonalAccessTokenName);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.PersonalAccessTokenSecret);
                return hashCode;
            }
        }

        /// <summary>
        /// Caches at most one server connection and one sign-in per API for a single key.
        /// </summary>
        private class ConnectionCacheValue : IDisposable
        {
            private readonly ISeldavexServerConnectionFactory _connectionFactory;
            private bool _isDisposed = false;

            private ConnectResult<ISeldavexServerConnection>? _serverConnection;
            private SignInResult<IRestApiSiteConnection>? _restSiteConnection;
            private SignInResult<IWgServerApiSiteConnection>? _wgSiteConnection;
            private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

            public ConnectionCacheValue(ISeldavexServerConnectionFactory connectionFactory)
            {
                _connectionFactory = connectionFactory ?? throw new ArgumentNullException(nameof(connectionFactory));
            }

            public async Task<ConnectResult<ISeldavexServerConnection>> GetServerConnectionAsync(ISeldavexServerConnectionInfo info,
                CancellationToken cancel)
            {
                Guard.AgainstNull(info, nameof(info));

                // Held across the connect, so callers for the same key wait and then share one
                // connection.
                await _lock.WaitAsync(cancel);
                try
                {
                    if (_serverConnection != null)
                    {
                        return _serverConnection.Value;
                    }

                    var result = await _connectionFactory.ConnectAsync(info.Url, cancel);
                    // Only a success is kept; a failure is returned but the next call tries again.
                    if (result.Success)
                    {
                        _serverConnection = result;
                    }

                    return result;
                }
                finally
                {
                    _lock.Release();
                }
            }

            public async Task<SignInResult<IRestApiSiteConnection>> GetRestSiteConnectionAsync(ISeldavexServerConnectionInfo info,
                CancellationToken cancel)
            {
                Guard.AgainstNull(info, nameof(info));

                // Runs before this method takes the lock, since GetServerConnectionAsync takes the
                // same lock and SemaphoreSlim is not reentrant.
                var conn = await GetServerConnectionAsync(info, cancel).AssertConnectionAsync(cancel);

                await _lock.WaitAsync(cancel);
                try
                {
                    if (_restSiteConnection != null)
                    {
                        return _restSiteConnection.Value;
                    }

                    // The cast throws InvalidCastException if the info does not implement
                    // ISeldavexSiteConnectionInfo.
                    var result = await conn.RestApi.SignInAsync((ISeldavexSiteConnectionInfo)info, cancel);
                    if (result.Success)
                    {
                        _restSiteConnection = result;
                    }

                    return result;
                }
                finally
                {
                    _lock.Release();
                }
            }
            public async Task<SignInResult<IWgServerApiSiteConnection>> GetWgServerSiteConnectionAsync(ISeldavexServerConnectionInfo info,
                CancellationToken cancel)
            {
                Guard.AgainstNull(info, nameof(info));

                // Runs before this method takes the lock, since GetServerConnectionAsync takes the
                // same lock and SemaphoreSlim is not reentrant.
                var conn = await GetServerConnectionAsync(info, cancel).AssertConnectionAsync(cancel);

                await _lock.WaitAsync(cancel);
                try
                {
                    if (_wgSiteConnection != null)
                    {
                        return _wgSiteConnection.Value;
                    }

                    // The cast throws InvalidCastException if the info does not implement
                    // ISeldavexSiteConnectionInfo.
                    var result = await conn.WgServerApi.SignInAsync((ISeldavexSiteConnectionInfo)info, cancel);
                    if (result.Success)
                    {
                        _wgSiteConnection = result;
                    }

                    return result;
                }
                finally
                {
                    _lock.Release();
                }
            }

            public void Dispose()
            {
                if (!_isDisposed)
                {
                    _isDisposed = true;
                    // Only the lock is disposed; the cached results are left untouched.
                    _lock.Dispose();
                }
            }
        }
    }
}
