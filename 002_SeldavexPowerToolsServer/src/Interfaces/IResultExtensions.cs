using System;

namespace Seldavex.PowerTools.Server.Interfaces;

/// <summary>
/// Provides extension methods for <see cref="IResult"/>.
/// </summary>
public static class IResultExtensions
{
    /// <summary>
    /// Asserts that the result is successful, throwing an <see cref="ServerSdkException"/> if it is not.
    /// </summary>
    /// <param name="result">The result object to inspect.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="result"/> is null.</exception>
    /// <exception cref="ServerSdkException">Thrown when <paramref name="result"/> indicates an unsuccessful operation.</exception>
    public static void AssertSuccessful(this IResult result)
    {
        // A failed result with a null Exception still throws, just with no inner exception.
        if (result is null)
            throw new ArgumentNullException(nameof(result));
        if (!result.Success)
            throw new ServerSdkException("Expected a successful result. See inner exception for the result's exception.", result.Exception);
    }
}
