/*
 * Describes one web server process entry: host, port, preferred flag, a "local" or "remote" type,
 * process status and an external flag.
 */
using Seldavex.PowerTools.Server.WgServer.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
    public interface IWebServerInfoProcessStatus
    {
        string Host { get; }

        int Port { get; }

        bool Preferred { get; }

        /// <summary>
        /// "local" or "remote"
        /// </summary>
        string Type { get; }

        ProcessStatus Status { get; }

        bool External { get; }
    }
}
