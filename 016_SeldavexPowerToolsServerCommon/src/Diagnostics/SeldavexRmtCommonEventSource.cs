using System.Diagnostics.Tracing;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Server.Common.Diagnostics
{
    /// <summary>
    /// Events of the common server code for event listeners and tracing tools (dotnet-trace).
    /// </summary>
    [EventSource(Name = "Seldavex-PowerTools-Rmt-Common")]
    public sealed class SeldavexRmtCommonEventSource : EventSource
    {
        public static SeldavexRmtCommonEventSource Instance { get; } = new SeldavexRmtCommonEventSource();

        private SeldavexRmtCommonEventSource()
        {
        }

        /// <summary>
        /// The server application answered a status request.
        /// </summary>
        [Event(1029, Level = EventLevel.Verbose)]
        public void PowerToolsServerSystemStatusResponse(PowerToolsServerStatus status, PowerToolsServerRunMode runMode)
        {
            if (IsEnabled())
            {
                WriteEvent(1029, (int)status, (int)runMode);
            }
        }
    }
}
