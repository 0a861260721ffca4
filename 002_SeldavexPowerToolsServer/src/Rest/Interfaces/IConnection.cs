/*
 * Mutable description of a data connection: id, server address, port held as a string, type and
 * user name.
 */
using System;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IConnection
    {
        Guid Id { get; set; }

        string ServerAddress { get; set; }

        string ServerPort { get; set; }

        string Type { get; set; }

        string Username { get; set; }
    }
}
