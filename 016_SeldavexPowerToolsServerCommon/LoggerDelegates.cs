using System;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common
{
    public static class LoggerDelegates
    {
        /// <summary>
        /// Logs a message template with its arguments; lets code log without holding a logger.
        /// </summary>
        public delegate void Log(EventId eventId, Exception exception, string message, params object[] args);
    }
}
