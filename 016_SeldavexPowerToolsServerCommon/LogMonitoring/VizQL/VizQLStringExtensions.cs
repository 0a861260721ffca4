using System;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    public static class VizQLStringExtensions
    {
        /// <summary>
        /// Whether a VizQL log's session id names a real session: not empty, not "-" (no session) and not the default session.
        /// </summary>
        public static bool IsValidVizQLSessionId(this string sessionId)
            => !string.IsNullOrWhiteSpace(sessionId)
               && sessionId != "-"
               && !string.Equals(sessionId, "default", StringComparison.OrdinalIgnoreCase);
    }
}
