using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// Holds the result information when attempting to connect to Seldavex Server.
/// </summary>
/// <typeparam name="TConnection">The type of connection that should be returned.</typeparam>
public readonly struct ConnectResult<TConnection> : IResult
{
    /// <summary>
    /// A struct, so a default instance has a null inner result and its members throw on access.
    /// </summary>
    private readonly IResult _innerResult;
    private readonly string _url;
    private readonly TConnection _connection;

    /// <summary>
    /// Initializes a new instance of the <see cref="ConnectResult{TConnection}"/> struct.
    /// </summary>
    /// <param name="url">The base URL of the Seldavex Server connection that this <paramref name="connection"/> is for.</param>
    /// <param name="innerResult">The result from the underlying query attempt.</param>
    /// <param name="connection">The connection settings.</param>
    /// <exception cref="ArgumentNullException">Thrown if the <paramref name="innerResult"/> value is <see langword="null"/>.</exception>
    public ConnectResult(string url, IResult innerResult, TConnection connection)
    {
        _url = url;
        _innerResult = innerResult ?? throw new ArgumentNullException(nameof(innerResult));
        _connection = connection;
    }

    public bool Success => _innerResult.Success;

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
    /// Asserts that the result of this connection attempt was successful.
    /// </summary>
    /// <exception cref="ServerSdkException">Thrown if the connection attempt was unsuccessful.</exception>
    public TConnection AssertConnection()
    {
        // The connection is only handed out on success; otherwise the inner exception is attached
        // to the thrown ServerSdkException.
        if (Success)
            return _connection;

        throw new ServerSdkException($"Could not sign into server {_url}.", Exception);
    }
}

/// <summary>
/// This class provides Connect Result extension methods.
/// </summary>
public static class ConnectResultExtensions
{
    /// <summary>
    /// Asserts that the result of this connection attempt was successful.
    /// </summary>
    /// <typeparam name="TConnection">The type of connection that the underlying <see cref="ConnectResult{TConnection}"/> task would return.</typeparam>
    /// <param name="connectResultTask">The pending connect result task.</param>
    /// <param name="cancel">Provides an optional cancellation token for the operation.</param>
    /// <exception cref="ServerSdkException">Thrown if the connection attempt was unsuccessful.</exception>
    public static async Task<TConnection> AssertConnectionAsync<TConnection>(this Task<ConnectResult<TConnection>> connectResultTask, CancellationToken cancel = default)
    {
        // Cancellation is checked before and after the await only; the awaited task itself is not
        // cancelled by the token.
        cancel.ThrowIfCancellationRequested();
        var connectResult = await connectResultTask.ConfigureAwait(false);
        cancel.ThrowIfCancellationRequested();

        return connectResult.AssertConnection();
    }
}
