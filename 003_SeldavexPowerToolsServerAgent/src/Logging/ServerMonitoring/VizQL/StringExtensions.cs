/*
 * Strips one trailing "-async" from a request id: "abc-async" becomes "abc", "abc-async-async"
 * becomes "abc-async", and null, empty or whitespace ids come back unchanged.
 */
using System;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    static class StringExtensions
    {
        internal static string FormatTableauRequestId(this string requestId)
        {
            if (string.IsNullOrWhiteSpace(requestId))
            {
                return requestId;
            }

            if (requestId.EndsWith("-async", StringComparison.Ordinal))
            {
                requestId = requestId.Substring(0, requestId.Length - "-async".Length);
            }

            return requestId;
        }
    }
}
