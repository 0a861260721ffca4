namespace Seldavex.PowerTools.Server;

using System;

using System.Collections.Generic;
using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Server.Interfaces;

internal static class LoggerExtensions
{
    /// <summary>
    /// Keys are case-insensitive, so a later "Id" overwrites "id". A null logger returns a null
    /// scope, which a using statement accepts.
    /// </summary>
    internal static IDisposable? BeginScopeWithCorrelationData(this ILogger? logger, params (string Name, object? Value)[]? properties)
    {
        if (logger is null)
        {
            return null;
        }

        var scopeState = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);

        if (properties is not null)
        {
            foreach ((string name, object? value) in properties)
            {
                scopeState[name] = value;
            }
        }

        return logger.BeginScope(scopeState);
    }

    internal static void LogSeldavexServerConnectionCreated(this ILogger logger, string baseUrl, ISeldavexServerConnection connection)
    {
        if (logger is null)
        {
            return;
        }

        // Human-readable summary of the new connection.
        logger.LogInformation(
            1021,
            string.Join(Environment.NewLine, new[]
            {
                "Seldavex Server connection created.",
                "Server: {ServerUrl}",
                "Type: {ConnectionClrType}",
                "Server Version: {ServerVersion}",
                "REST API Version: {RestApiVersion}"
            }),
            baseUrl,
            connection?.GetType().FullName,
            connection?.ServerInfo?.ServerVersion,
            connection?.ServerInfo?.RestApiVersion);
    }
}
