using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Collections.Generic;

namespace Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// Holds the result information when attempting to connect or sign into a site on Seldavex Server.
/// </summary>
/// <typeparam name="TConnection">The type of connection that the sign in should return.</typeparam>
public readonly struct SignInResult<TConnection> : IResult, IDisposable where TConnection : class, IDisposable
{
    /// <summary>
    /// A struct, so a default instance has a null inner result and its members throw on access.
    /// </summary>
    private readonly IResult _innerResult;
    private readonly TConnection _connection;
    private readonly IReadOnlyList<ISignInSite>? _sites;
    private static readonly IReadOnlyList<ISignInSite> _emptySiteList = new List<ISignInSite>().AsReadOnly();

    private readonly bool _signInSuccessful;
    private readonly string _attemptedUrl, _attemptedSiteUrlNamespace, _attemptedUsername;

    private SignInResult(
        Uri url,
        ISeldavexSiteConnectionInfo connectionInfo,
        IResult innerResult,
        bool signInSuccessful,
        TConnection? connection,
        IEnumerable<ISignInSite>? availableSites)
    {
        if (url is null)
            throw new ArgumentNullException(nameof(url));
        
        if (connectionInfo is null)
            throw new ArgumentNullException(nameof(connectionInfo));
        
        _attemptedSiteUrlNamespace = connectionInfo.SiteUrlNamespace;
        _attemptedUsername = connectionInfo.Username;
        _attemptedUrl = url.ToString();
        _innerResult = innerResult ?? throw new ArgumentNullException(nameof(innerResult));

        // A successful sign-in must carry a connection; a failure may leave it null.
        if (signInSuccessful && connection is null)
            throw new ArgumentNullException(nameof(connection));
        _connection = connection;
        _signInSuccessful = signInSuccessful;
        
        // An empty site list is not stored; Sites then returns the shared empty list.
        if (availableSites is not null && availableSites.Any())
            _sites = availableSites.AsReadOnlyList();
    }

    /// <summary>
    /// Gets whether the sign in was successful. Even if the request was successful this returns false if there was some other un-handled login error not returned as a HTTP error.
    /// </summary>
    public bool Success => _signInSuccessful && _innerResult.Success;

    /// <summary>
    /// Gets the HTTP status code of the result, if available.
    /// </summary>
    public HttpStatusCode? StatusCode => _innerResult.StatusCode;

    /// <summary>
    /// Gets the exception raised by executing this query, if any.
    /// </summary>
    public Exception? Exception => _innerResult.Exception;

    /// <summary>
    /// Gets the <see cref="HttpContent"/> from the query, if any.
    /// </summary>
    public HttpContent? Content => _innerResult.Content;

    /// <summary>
    /// Disposes of the underlying <typeparamref name="TConnection"/> instance.
    /// </summary>
    public void Dispose()
    {
        // Copies of this struct share the same connection, so disposing one disposes it for all.
        _connection?.Dispose();
    }

    /// <summary>
    /// Asserts that the sign in was successful.
    /// </summary>
    /// <exception cref="ServerSdkException">Thrown if the sign in was unsuccessful.</exception>
    public TConnection AssertSiteConnection()
    {
        if (Success)
            return _connection;

        // A blank site namespace is reported as the default site.
        var siteDescription = !string.IsNullOrWhiteSpace(_attemptedSiteUrlNamespace)
            ? $@"site ""{_attemptedSiteUrlNamespace}"""
            : "default site";
        throw new ServerSdkException($@"Could not sign into the {siteDescription} at URL ""{_attemptedUrl}"" as user ""{_attemptedUsername}"".", Exception);
    }

    /// <summary>
    /// Gets the list of sites available to this connection.
    /// </summary>
    public IReadOnlyList<ISignInSite> Sites => _sites ?? _emptySiteList;

    /// <summary>
    /// Creates a <see cref="SignInResult{TConnection}"/> for a successful sign in.
    /// </summary>
    /// <param name="url">The URL (minus the <see cref="ISeldavexSiteConnectionInfo.SiteUrlNamespace"/>) that this <paramref name="connection"/> is for.</param>
    /// <param name="connectionInfo">The connection information that attempted to sign in.</param>
    /// <param name="innerResult">The result from the underlying query attempt.</param>
    /// <param name="connection">The connection settings.</param>
    public static SignInResult<TConnection> Successful(Uri url, ISeldavexSiteConnectionInfo connectionInfo, IResult innerResult, TConnection connection)
    {
        // Successful results never carry a site list.
        return new SignInResult<TConnection>(url, connectionInfo, innerResult, true, connection, null);
    }

    /// <summary>
    /// Creates a <see cref="SignInResult{TConnection}"/> for a failed sign in attempt.
    /// </summary>
    /// <param name="url">The URL (minus the <see cref="ISeldavexSiteConnectionInfo.SiteUrlNamespace"/>) that was attempted.</param>
    /// <param name="connectionInfo">The connection information that attempted to sign in.</param>
    /// <param name="innerResult">The result from the underlying query attempt.</param>
    /// <param name="availableSites">The list of sites returned from the sign in attempt.</param>
    public static SignInResult<TConnection> Failure(
        Uri url,
        ISeldavexSiteConnectionInfo connectionInfo,
        IResult innerResult,
        IEnumerable<ISignInSite> availableSites)
    {
        return new SignInResult<TConnection>(url, connectionInfo, innerResult, false, null, availableSites);
    }
}

/// <summary>
/// This class provides Sign In Result extension methods.
/// </summary>
public static class SignInResultExtensions
{
    /// <summary>
    /// Asserts that the sign in was successful.
    /// </summary>
    /// <param name="signInResultTask">The pending sign in result task.</param>
    /// <param name="cancel">Provides an optional cancellation token for the operation.</param>
    /// <typeparam name="TSiteConnection">The type of site connection that the underlying <see cref="SignInResult{TConnection}"/> task would return.</typeparam>
    /// <exception cref="ServerSdkException">Thrown if the sign in was unsuccessful.</exception>
    public static async Task<TSiteConnection> AssertSiteConnectionAsync<TSiteConnection>(this Task<SignInResult<TSiteConnection>> signInResultTask, CancellationToken cancel = default)
        where TSiteConnection : class, IDisposable
    {
        // Cancellation is checked before and after the await only; the awaited sign-in itself is
        // not cancelled by the token.
        cancel.ThrowIfCancellationRequested();
        var connectResult = await signInResultTask.ConfigureAwait(false);
        cancel.ThrowIfCancellationRequested();

        return connectResult.AssertSiteConnection();
    }
}
