/*
 * Copies the server address, port, user name, password and embed-password setting from a
 * ConnectionOptions into an UpdateConnectionRequest, ready for XML serialization.
 */
using System;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Serialization;

// Note: Not everything is being acted on since Connection Options are created for all connections.

public static class ConnectionOptionsExtensions
{
    public static Connections.UpdateConnectionRequest ToUpdateRequest(this ConnectionOptions options)
    {
        if (options == null)
        {
            throw new ArgumentNullException(nameof(options));
        }

        // The request carries no id or type. EmbedPassword goes through ToString because the
        // request attribute is a string.
        var request = new Connections.UpdateConnectionRequest()
        {
            Connection = new Connections.UpdateConnectionRequest.ConnectionType
            {
                ServerAddress = options.ServerAddress,
                ServerPort = options.ServerPort,
                Username = options.Username,
                Password = options.Password,
                EmbedPassword = options.EmbedPassword.ToString()
            }
        };

        return request;
    }
}
