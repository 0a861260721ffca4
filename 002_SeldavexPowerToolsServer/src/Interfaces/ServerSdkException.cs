/*
 * Defines an SDK exception that always takes a message, and optionally keeps an inner exception as
 * its cause.
 */
using System;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public class ServerSdkException: ApplicationException
    {
        public ServerSdkException(string message)
            : base(message)
        {
        }

        public ServerSdkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
